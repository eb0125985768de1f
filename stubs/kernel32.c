/* Stand-in for Windows' kernel32.dll, with the one function the installer calls. stubs/run builds
   it and loads it through LD_PRELOAD, as Mono looks for kernel32 among the process's own symbols.
   Here the console already is the parent's, so attaching to it only succeeds. */
int AttachConsole(int dwProcessId)
{
    (void)dwProcessId;
    return 1;
}
