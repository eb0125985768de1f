using System;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace FSCloudWebAPI
{
    public class WebAPI
    {
        /// <summary>
        /// Asks the account service at the AccountServiceUrl setting for the org registered under
        /// the e-mail. Any failure comes back as Success false.
        /// </summary>
        public static OrgDetails GetOrgDetails(string email)
        {
            try
            {
                var url = ConfigurationManager.AppSettings["AccountServiceUrl"] + "orgdetails?email=" + Uri.EscapeDataString(email);
                using (var wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    return JsonConvert.DeserializeObject<OrgDetails>(wc.DownloadString(url)) ?? new OrgDetails();
                }
            }
            catch (Exception)
            {
                return new OrgDetails();
            }
        }
    }
}
