/* Stand-in for rcl.dll, the maker's registration-code check, which cannot be had.
   It always refuses: no email and code are ever accepted.
   The GNU linker cannot export "?CheckRegisterCode@@YAHPAD0H@Z", so this exports a plain
   name and JcControl.dll.config maps the mangled entry point to it. */
int CheckRegisterCode(const char *email, const char *code, int programType)
{
    (void)email; (void)code; (void)programType;
    return 0;
}
