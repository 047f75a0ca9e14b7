/*
 * Tests whether a string parses as a date under the current culture. Any parse exception,
 * including one from null input, gives false.
 */
using System;

namespace WelveFen.RALSAVO.Core
{
    public class Utils
    {
        public static bool IsDate(string val)
        {
            try
            {
                var dt = DateTime.Parse(val);
                return true;
            }
            catch(Exception ex)
            {
                return false;
            }
        }
    }
}
