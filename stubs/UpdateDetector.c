/* Stand-in for UpdateDetector.dll, the maker's native update detector and online licence
   client, which cannot be had. DetectUpdateThreadProc2 reports what it was asked and returns 0;
   CheckValidUserProc is the online licence server and always refuses. */
#include <stdio.h>

long DetectUpdateThreadProc2(const char *productId, const char *softwareName, const char *softwareVersion,
                             const char *downloadUrl, int versionType)
{
    printf("DetectUpdate: product id=%s, name=%s, version=%s, url=%s, version type=%d\n",
           productId, softwareName, softwareVersion, downloadUrl, versionType);
    fflush(stdout);
    return 0;
}

/* 1 is CheckValidUserResult.Invalid. */
int CheckValidUserProc(const char *regEmail, const char *regCode, const char *productId)
{
    (void)regEmail; (void)regCode; (void)productId;
    return 1;
}
