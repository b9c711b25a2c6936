using System;

namespace SelraNia.Common.Entities
{
    public class Entity
    {
        /// <summary>
        /// true for a date that SQL Server's datetime can't hold
        /// </summary>
        public static bool IsNullDate(DateTime value)
        {
            // DateTime.MinValue, 0001-01-01, returns true.
            return value < new DateTime(1753, 1, 1);
        }
    }
}
