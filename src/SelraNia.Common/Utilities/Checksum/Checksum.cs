using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace SelraNia.Common.Utilities.Checksum
{
    public static class Checksum
    {
        /// <summary>
        /// the values as a query string, followed by CS, a hash of that query string
        /// </summary>
        public static string Encode(Dictionary<string, string> values)
        {
            // Only the values are URL-encoded; keys go in raw. Pair order follows the dictionary's
            // enumeration, so the same pairs in another order give another hash.
            string query = string.Join("&", values.Select(value => value.Key + "=" + WebUtility.UrlEncode(value.Value)));
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(query));
                // Uppercase hex with dashes removed, 64 characters. For example, {D=9} gives
                // D=9&CS= followed by 64 hex digits.
                return query + "&CS=" + BitConverter.ToString(hash).Replace("-", String.Empty);
            }
        }
    }
}
