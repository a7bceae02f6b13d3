/* Stand-in for the one kernel32.dll call 016_part makes (SetDllDirectory); it does nothing and returns success. */
int SetDllDirectory(const void *yol) { return 1; }
