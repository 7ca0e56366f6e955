/*
 * Maps a month number (1–12) and a year to the number of days in that month.
 */
using System.Runtime.CompilerServices;
using System.Web;

namespace BusinessAccessLayer
{
    public class RetrunNumberofDays
    {
        /// <summary>
        /// Holds only the last result; every call overwrites it before returning.
        /// </summary>
        private int Nodays;
        public int NumberofDays(int dt,int year)
        {
            switch (dt)
            {
                case 1:
                    Nodays = 31;
                    break;
                case 2:
                    // Divisibility by 4 is the only leap test here: 2024 gives 29 and 2023 gives
                    // 28.
                    if ((year % 4) == 0)
                    {
                        Nodays = 29;
                        break;
                    }
                    Nodays = 28;
                    break;
                case 3:
                    Nodays = 31;
                    break;
                case 4:
                    Nodays = 30;
                    break;
                case 5:
                    Nodays = 31;
                    break;
                case 6:
                    Nodays = 30;
                    break;
                case 7:
                    Nodays = 31;
                    break;
                case 8:
                    Nodays = 31;
                    break;
                case 9:
                    Nodays = 30;
                    break;
                case 10:
                    Nodays = 31;
                    break;
                case 11:
                    Nodays = 30;
                    break;
                case 12:
                    Nodays = 31;
                    break;
                // Any month outside 1–12, including 0 and negative values, returns 0 instead of
                // throwing, so callers should treat 0 as invalid input.
                default:
                    Nodays = 0;
                    break;
            }
            return Nodays;
        }
    }
}
