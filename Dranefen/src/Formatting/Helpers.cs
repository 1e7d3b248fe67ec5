/*
 * Static helpers for URL encoding, MD5 hex digests, Unix-time conversion, date formatting and
 * parsing, integer parsing and random strings. The static constructor runs before any member is
 * used. It seeds one shared Random and fills the character set and the public strings by decoding
 * them through StringCodec.DecodeBase64Unicode. The parse helpers never throw on bad text and fall
 * back to zero or default values instead.
 */
using System;
using System.Text;
using System.Web;
using System.Xml;
using System.Security.Cryptography;

using Dranefen.FlickrServices;

namespace Formatting
{
	internal sealed class Helpers
	{

        #region Static Variabels Constructor

        /// <summary>
        /// Shared by all callers, so GenerateRandomString locks it because Random is not
        /// thread-safe.
        /// </summary>
        static System.Random _random;
        static string _randomChars;
        static DateTime UnixEpoch;
        
        static Helpers()
        {
            _random = new Random(Environment.TickCount);
            // The alphabet GenerateRandomString draws from, decoded once here.
            _randomChars = StringCodec.DecodeBase64Unicode("QQBCAEMARABFAEYARwBIAEkASgBLAEwATQBOAE8AUABRAFIAUwBUAFUAVgBXAFgAWQBaAGEAYgBjAGQAZQBmAGcAaABpAGoAawBsAG0AbgBvAHAAcQByAHMAdAB1AHYAdwB4AHkAegAxADIAMwA0ADUANgA3ADgAOQAwAA==");
            // UTC midnight at the start of 1970, the reference point for both FromUnixTime and
            // ToUnixTime.
            UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            CacheExtension = StringCodec.DecodeBase64Unicode("LgBjAGEAYwBoAGUA"); //".cache";
            DateFormat = StringCodec.DecodeBase64Unicode("");
        }

        #endregion

        #region Static internal methods

        /// <summary>
        /// A null input passes through. Otherwise HttpUtility.UrlEncode runs first, followed by
        /// three Replace passes in sequence, each substituting one decoded string for another.
        /// </summary>
        static internal string EncodeUrlComponent(string str)
        {
            if (str == null)
            {
                return null;
            }
            else
            {
				string encoded       = System.Web.HttpUtility.UrlEncode(str);
                string ampEscaped    = encoded.Replace(StringCodec.DecodeBase64Unicode("JgA="), StringCodec.DecodeBase64Unicode("JQAyADYA")); //"&"  --> "%26"
                string secondPass    = ampEscaped.Replace(StringCodec.DecodeBase64Unicode("JgA="), StringCodec.DecodeBase64Unicode("JQAzAEQA")); //"&"  --> "%3D"
                string result        = secondPass.Replace(StringCodec.DecodeBase64Unicode("JgA="), StringCodec.DecodeBase64Unicode("JQAyADAA")); //"&"  --> "%20"

                return result;
            }
        }

        /// <summary>
        /// BitConverter.ToString writes hyphen-separated hex pairs, which the Replace strips before
        /// the text is lowercased. For example, a 16-byte hash becomes 32 hex characters. A null
        /// input throws from GetBytes.
        /// </summary>
        static internal string ComputeMd5Hex(string input)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            Byte[] inputBytes  = Encoding.UTF8.GetBytes(input);
            Byte[] hashBytes   = md5.ComputeHash(inputBytes, 0, inputBytes.Length);
            md5.Dispose();
            string hashText    = BitConverter.ToString(hashBytes);
            string hexString   = hashText.Replace(StringCodec.DecodeBase64Unicode("LQA="), ""); //"-" --> ""
            
            return hexString.ToLower();
        }

        /// <summary>
        /// Text that is not a valid Int32 leaves seconds at 0, so "abc" yields the epoch shown in
        /// local time.
        /// </summary>
        static internal DateTime ParseUnixTimestamp(string timestamp)
        {
            int seconds = 0;
            Int32.TryParse(timestamp, out seconds);

            return FromUnixTime(seconds).ToLocalTime();
        }

        /// <summary>
        /// Convert UNIX time to C# DateTime.
        /// </summary>
        /// <param name="unixTime">The UNIX time to convert.</param>
        /// <returns>The converted time in local time.</returns>
        static internal DateTime FromUnixTime(long unixTime)
        {
            // For example, 86400 gives 1970-01-02 00:00 UTC, which is then converted to local
            // time.
            return (UnixEpoch.AddSeconds(unixTime)).ToLocalTime();
        }

        /// <summary>
        /// A Local or Unspecified date is shifted to UTC first. The cast truncates toward zero, so
        /// 00:01:30.9 UTC on the epoch day gives "90", and earlier dates give negative values.
        /// </summary>
        static internal string ToUnixTime(DateTime date)
        {
            DateTime dateUTC = date.ToUniversalTime();

            TimeSpan duration = dateUTC.Subtract(UnixEpoch);
            long totalSeconds = (long) duration.TotalSeconds;
            return totalSeconds.ToString();
        }

        static internal string ToUtcTimestampString(DateTime date)
        {
            // Custom-format separators and digits follow the current culture.
            return date.ToUniversalTime().ToString(StringCodec.DecodeBase64Unicode("eQB5AHkAeQAtAE0ATQAtAGQAZAAgAEgASAA6AG0AbQA6AHMAcwA=")); //yyyy-MM-dd HH:mm:ss
        }

        /// <summary>
        /// On a failed parse, TryParse leaves DateTime.MinValue. ToLocalTime treats an Unspecified
        /// result as UTC and shifts it by the local offset.
        /// </summary>
        static internal DateTime ParseLocalDate(string date)
        {
            DateTime dateTime = DateTime.MinValue;
            DateTime.TryParse(date, out dateTime);

            return dateTime.ToLocalTime();
        }

        /// <summary>
        /// Null, non-numeric or overflowing text all return 0, which looks the same as a parsed
        /// "0".
        /// </summary>
        static internal int ParseInt(string intStr)
        {
            int val = 0;

            Int32.TryParse(intStr, out val);

            return val;
        }

        /// <summary>
        /// Each of the count characters is picked uniformly from _randomChars. A count of 0 gives
        /// an empty string, and a negative count makes the StringBuilder constructor throw.
        /// </summary>
        static internal string GenerateRandomString(int count)
        {
            StringBuilder builder = new StringBuilder(count);
            lock (_random)
            {
                for (int i = 0; i < count; i++)
                {
                    builder.Append(_randomChars[_random.Next(_randomChars.Length)]);
                }
            }

            return builder.ToString();
        }

        static internal string FormatDate(DateTime date)
        {
            // Uses the DateFormat value set in the static constructor, under the current culture.
            return date.ToString(DateFormat);
        }

        #endregion
        
        #region Static internal members
        /// <summary>
        /// Both fields are static and writable, so any code in the assembly can replace the values
        /// the constructor set.
        /// </summary>
        static internal string CacheExtension;
        static internal string DateFormat;
        #endregion
		
	}

}
