/*
 * Reads licence text from a hardware dongle through the imported native UniKey function in three
 * steps: find the key, log on with a password, then read memory using the caller's from and to
 * values. Each step runs only if the previous one returned SUCCESS. The first failure returns "1"
 * for find, "2" for logon or "3" for read instead of data, so callers must tell these codes apart
 * from real content. The constants give the command numbers passed to that function and the return
 * codes it can give back.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.UI;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls; 

/// <summary>
/// Summary description for DongleAuthentication
/// </summary>
public class DongleAuthentication
{   
//For Unikey
	[DllImport("UniKey", EntryPoint = "UniKey")]
    public static extern ushort UniKey(ushort function, ref ushort handle, ref uint lp1, ref uint lp2, ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4, byte[] buffer);

    // Command Value
    const ushort UNIKEY_FIND						=1;
    const ushort UNIKEY_FIND_NEXT					=2;
    const ushort UNIKEY_LOGON						=3;
    const ushort UNIKEY_LOGOFF						=4;
    const ushort UNIKEY_READ_MEMORY					=5;
    const ushort UNIKEY_WRITE_MEMORY				=6;
    const ushort UNIKEY_RANDOM						=7;
    const ushort UNIKEY_SEED						=8;
    const ushort UNIKEY_WRITE_SOFTID				=9;
    const ushort UNIKEY_READ_SOFTID					=10;
    const ushort UNIKEY_SET_MODULE					=11;
    const ushort UNIKEY_CHECK_MODULE				=12;
    const ushort UNIKEY_WRITE_ARITHMETIC			=13;
    const ushort UNIKEY_CALCULATE1					=14;
    const ushort UNIKEY_CALCULATE2					=15;
    const ushort UNIKEY_CALCULATE3					=16;
    const ushort UNIKEY_MODULE_DECRASE				=17;
    const ushort UNIKEY_SET_NEW_PASSWORD			=18;
    const ushort UNIKEY_GENERATE_KEY				=19;
    const ushort UNIKEY_ENCRYPT						=20;
    const ushort UNIKEY_DECRYPT						=21;
    const ushort UNIKEY_MD5							=22;
    const ushort UNIKEY_READ_UPDATETAG				=23;
    const ushort UNIKEY_WRITE_UPDATETAG				=24;

    // Error Code
    const ushort SUCCESS							=0;
    const ushort ERROR_NO_UNIKEY					=3;
    const ushort ERROR_FOUND_INVALID_PASSWORD		=4;
    const ushort ERROR_INVALID_PASSWORD_OR_ID		=5;
    const ushort ERROR_SET_SOFTID					=6;
    const ushort ERROR_INVALID_ADDR_OR_SIZE			=7;
    const ushort ERROR_UNKNOWN_COMMAND				=8;
    const ushort ERROR_NOTBELEVEL3					=9;
    const ushort ERROR_READ							=10;			
    const ushort ERROR_WRITE						=11;
    const ushort ERROR_RANDOM						=12;
    const ushort ERROR_SEED							=13;
    const ushort ERROR_CALCULATE					=14;
    const ushort ERROR_NO_OPEN						=15;
    const ushort ERROR_OPEN_OVERFLOW				=16;
    const ushort ERROR_NOMORE						=17;
    const ushort ERROR_NEED_FIND					=18;
    const ushort ERROR_MODULE_DECRASE				=19;
    const ushort ERROR_AR_BAD_COMMAND				=20;
    const ushort ERROR_AR_UNKNOWN_OPCODE			=21;
    const ushort ERROR_AR_WRON_GBEGIN				=22;
    const ushort ERROR_AR_WRONG_END					=23;
    const ushort ERROR_AR_VALUE_OVERFLOW			=24;
    const ushort ERROR_TOO_MUCH_THREAD				=25;
    const ushort ERROR_INVALID_KEY					=26;
    const ushort ERROR_VERIFY_ADV_PASSWORD			=27;
    const ushort ERROR_INVALID_KEY_STORE			=28;
    const ushort EEROR_GENERATE_NEW_PASSWORD		=29;	
    const ushort ERROR_READ_UPDATETAG				=30;	
    const ushort ERROR_WRITE_UPDATETAG				=31;	
    const ushort ERROR_RECEIVE_NULL					=0x100;
    const ushort ERROR_UNKNOWN_SYSTEM				=0x102;
    const ushort ERROR_UNKNOWN_ERROR				=0xffff;
			
    //Read Dongle

    public string ReadDongle(ushort from,ushort to)
    {
        // All six values are passed by ref on every call, so whatever the native function writes
        // back during find carries into logon and read.
        ushort	retcode, handle, p1, p2, p3, p4;
        uint	lp1, lp2;
        Byte[]	buffer=new Byte[256];
        ushort[] source=new ushort[4];
        // The same password value is narrowed to ushort and loaded into all four p slots for the
        // find and logon calls.
        int mypassword=1234;
        p4=(ushort)(mypassword);
        p3=(ushort)(mypassword);
        p2=(ushort)(mypassword);
        p1=(ushort)(mypassword);
        handle=1;
        lp1=lp2=0;
        string strDecryptString=string.Empty;
        retcode=UniKey(UNIKEY_FIND, ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);
        if(retcode!=SUCCESS)
        {
            return "1";
        }
        else
        {
            // Logon runs only after a successful find, and it reuses handle and p1..p4 as that
            // call left them.
            retcode=UniKey(UNIKEY_LOGON, ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);
            if(retcode !=SUCCESS)
            {
                return "2";
            }
            else
            {
                // p1 and p2 are overwritten with the caller's from and to only after logon,
                // because both earlier calls pass them holding the password.
                p1=from;
                p2=to;
                // A fresh 100-byte buffer replaces the 256-byte one, so the read lands in a buffer
                // of that size.
                buffer=new Byte[100];
                retcode=UniKey(UNIKEY_READ_MEMORY, ref handle, ref lp1, ref lp2, ref p1, ref p2, ref p3, ref p4, buffer);

                if(retcode!= SUCCESS)
                {   
                    return "3";
                }
                else
                {
                   // GetString decodes the whole buffer, so the result is always 100 characters
                   // long: bytes left at zero come out as '\0' characters, and bytes above 127
                   // become '?'.
                   return System.Text.Encoding.ASCII.GetString(buffer);
                }
            }
        }
    }  
}
