using System;

namespace FSCloudWebAPI
{
    /// <summary>
    /// The org registered under an e-mail, as the account service reports it. Success is false
    /// when the service was not reached or does not hold the e-mail.
    /// </summary>
    public class OrgDetails
    {
        public bool Success { get; set; }
        public string Email { get; set; }
        public string OrgID { get; set; }
        public string AzureCloudReg { get; set; }
        public string DatabaseReg { get; set; }
        public DateTime Expiry { get; set; }
    }
}
