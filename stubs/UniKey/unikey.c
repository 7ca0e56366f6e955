/*
 * STAND-IN for the native library of the UniKey licence dongle (a device that cannot be had
 * here), which DongleAuthentication calls through [DllImport("UniKey")]. Every call answers
 * ERROR_NO_UNIKEY (3): no dongle is found, so the licence check stays in force.
 */
#define ERROR_NO_UNIKEY 3

unsigned short UniKey(unsigned short function, unsigned short *handle, unsigned int *lp1, unsigned int *lp2,
                      unsigned short *p1, unsigned short *p2, unsigned short *p3, unsigned short *p4,
                      unsigned char *buffer)
{
    return ERROR_NO_UNIKEY;
}
