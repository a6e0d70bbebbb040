namespace Velroren.Production.Engineering.Model.Infrastructure.Data
{
    /// <summary>
    /// Helper methods to write numbers as a string.
    /// </summary>
   public static class NumberToStringHelper
    {
        /// <summary>
       /// Converts a number to an ordinal number presentation based on English grammar: 
        /// Integer n becomes n-st, n-nd, n-rd or n-th depending if the number ends in 1, 2, 3 or 4,5,6,7,8,9,0 respectively,
       ///  and numbers ending in 11 to 13 return n+"th". If smaller than 1 the string with the number is returned.
        /// </summary>
        /// <param name="number">number to convert</param>
       /// <returns>ordinal number in English grammar</returns>
       public static string Ordinal( this int number )
       {
            string baseNumber = number.ToString();
            // Zero and negative numbers get no suffix: 0 gives "0" and -3 gives "-3".
            if ( number < 1 ) // catch zero
            {
                return baseNumber;
            }

            // Only the last two digits decide the suffix; the number is at least 1 here, so the
            // remainder is never negative.
            number %= 100; //1001 is 1st not 01st
            // 11, 112 and 213 all take "th", even though they end in 1, 2 or 3.
            if ( number >= 11 && number <= 13 ) // this ensures x11 to x13 will always be nth, independently of the last number.
            {
                return baseNumber + "th";
            }

            // 22 gives "22nd", 23 gives "23rd" and 101 gives "101st".
            switch (number % 10)
            {
                case 1:
                    return baseNumber + "st";
                case 2:
                    return baseNumber + "nd";
                case 3:
                    return baseNumber + "rd";
                default: //4,5,6,7,8,9 & 0
                    return baseNumber + "th";
            }
        }
    }
}
