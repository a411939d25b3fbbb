/*
 * Turns an enum type into a dictionary from each member's integer value to its name.
 */
using System;
using System.Collections.Generic;


namespace Portfolio.BL.Enumerations
{
    public static class Enumeration
    {
        public static IDictionary<int, String> GetAll<TEnum>() where TEnum : struct
        {
            Type enumType = typeof(TEnum);
            // The struct constraint still admits types such as int, so non-enum types are caught
            // here and rejected with ArgumentException at run time.
            if (!enumType.IsEnum) throw new ArgumentException("Enumeration type is expected.");
            Dictionary<int, String> dict = new Dictionary<int, String>();
            foreach (int i in Enum.GetValues(enumType))
            {
                string nazwa = Enum.GetName(enumType, i);
                dict.Add(i, nazwa);                
            }
            return dict;
        }
    }
}
