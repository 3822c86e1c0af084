/*
 * Static helpers: Base64 and UTF-8 string conversion, file reads and writes that report failure
 * through the return value instead of throwing, conversion between comma-separated text and
 * integer lists, collection copying and comparison, an MD5 hex digest of a string, and enumeration
 * of every non-empty subset of a short list. The methods share no state and can be called in any
 * order.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Web.UI;

namespace core.util
{
	public class Util
	{
		#region Conversion

		/// <summary>
		/// Convert.FromBase64String throws FormatException on text that is not valid Base64; the
		/// decoded bytes are then read as UTF-8.
		/// </summary>
		public static string ConvertFromBase64Utf8(string data)
		{
			byte[] decodedBytes = Convert.FromBase64String(data);
			System.Text.UTF8Encoding utf8decoder = new System.Text.UTF8Encoding();
			return utf8decoder.GetString(decodedBytes);
		}
		
		public static string ConvertToBase64Utf8(string data)
		{
			// use utf-8 encode it first
			System.Text.UTF8Encoding utf8encoder = new System.Text.UTF8Encoding();
			byte[] encodedBytes = utf8encoder.GetBytes(data.ToString());
			// then base64
			return Convert.ToBase64String(encodedBytes);
		}
		
		/// <summary>
		/// Encodes to UTF-8 bytes and decodes them with the same encoder, so the result is the
		/// string as it survives a UTF-8 round trip.
		/// </summary>
		public static string ConvertToUtf8(string data)
		{
			UTF8Encoding utf8encoder = new UTF8Encoding();
			byte[] fromUtf8 = utf8encoder.GetBytes(data);
			return utf8encoder.GetString(fromUtf8);
		}

		/// <summary>
		/// StreamWriter(path) creates or overwrites the file. Any exception is swallowed and
		/// reported as false; the finally block closes the writer, which also flushes the text.
		/// </summary>
		public static bool SaveTextToFileQuiet(string filePath, string text)  
		{
			bool retval = false;
			StreamWriter sWriter = null;

			try
			{
                sWriter = new StreamWriter(filePath);
				sWriter.Write(text);
                retval = true;
			}
			catch
			{
                retval = false;
			}
			finally
			{
				if (sWriter != null)
				{
					sWriter.Close();
				}
			}

            return retval;
		}

        /// <summary>
        /// Any failure, such as a missing file, returns an empty string, so the caller cannot tell
        /// it apart from an empty file.
        /// </summary>
        public static string ReadTextFromFileQuiet(string filePath) 
        {
            string text = "";
            StreamReader sReader = null;

            try
            {
                sReader = new StreamReader(filePath);
                text = sReader.ReadToEnd();
            }
            catch
            {
            }
            finally
            {
                if (sReader != null)
                {
                    sReader.Close();
                }
            }

            return text;
        }
		
		#endregion
		
		#region Containers utils

		public static string IntListToSeparatedString(ArrayList list)
		{
			SeparatedStringBuilder ssb = new SeparatedStringBuilder(",");
			ssb.Append(list);
			return ssb.ToString();
		}

        public static string IntListToSeparatedString(List<int> list)
        {
            SeparatedStringBuilder ssb = new SeparatedStringBuilder(",");
            ssb.Append(list);
            return ssb.ToString();
        }

        /// <summary>
        /// A null input gives an empty list. The whole string is trimmed once and split on commas,
        /// and pieces that StringFormat.TryParseInt rejects are skipped without error.
        /// </summary>
        public static List<int> SeparatedStringToIntList(string list)
        {
            List<int> retval = new List<int>();
            if (list == null) return retval;
            string str = list.Trim();
            string[] data = str.Split(',');
            int val = 0;
            foreach (var s in data)
            {
                if (StringFormat.TryParseInt(s, out val)) retval.Add(val);
            }
            return retval;
        }
		
		/// <summary>
		/// Each Pair becomes a ListItem with First as its text and Second as its value; a null
		/// First or Second throws on ToString.
		/// </summary>
		public static ListItemCollection GetItemsFromArray(List<Pair> list)
		{
			ListItemCollection retval = new ListItemCollection();
			
			foreach (Pair pair in list)
			{
				retval.Add(new ListItem(pair.First.ToString(),pair.Second.ToString()));
			}
			
			return retval;
		}
		
		/// <summary>
		/// Checks only one direction, and duplicates are not counted: every element of List1 must
		/// appear in List2 by Equals. For example, [1,1] against [1,2] gives true.
		/// </summary>
		public static bool CompareLists(ArrayList List1, ArrayList List2)
		{
			foreach (object o in List1)
			{
				if(List2.IndexOf(o) < 0)return false;
			}
			return true;
		}
		
		public static ArrayList EnumerableToArrayList(IEnumerable enumerable)
		{
			ArrayList enumList = new ArrayList();
			IEnumerator enumerator = enumerable.GetEnumerator();
			while(enumerator.MoveNext())enumList.Add(enumerator.Current);
			return enumList;
		}

		/// <summary>
		/// Produces the MD5 digest of the UTF-8 bytes as lowercase hex. The 16 hash bytes give 32
		/// characters.
		/// </summary>
		public static string GetStringHash(string text)
		{
			byte[] sourceBytes = System.Text.Encoding.UTF8.GetBytes(text);
            MD5 md5provider = new MD5CryptoServiceProvider();
			byte[] hashBytes = md5provider.ComputeHash(sourceBytes, 0, sourceBytes.Length);
			StringBuilder returnText = new StringBuilder();
			for (int i = 0; i < hashBytes.Length; i++)
			{
				returnText.Append(hashBytes[i].ToString("x2")); //Convert to Hexadecimal.
			}
			return returnText.ToString();
		}
		
		/// <summary>
		/// Each mask from 1 to 2^n−1 selects the elements whose bit is set, in their original
		/// order, and the empty subset is skipped. For [a,b], masks 1, 2 and 3 give [a], [b] and
		/// [a,b]. The cap of 10 elements limits the result to 1023 lists. An empty input gives an
		/// empty result.
		/// </summary>
		public static List<List<T>> GetElementsCombinations<T>(List<T> elements)
		{
			if (elements.Count > 10) throw new ArgumentException("List too long");
			List<List<T>> retval = new List<List<T>>();
			Int32 iterations = 1;
			Int32 maskSource = 1 << elements.Count;
			while (iterations < maskSource)
			{
				Int32 mask;
				List<T> combination = new List<T>();
				for (Int32 bit = 0; bit < elements.Count; bit++)
				{
					mask = 1 << bit;
					if ((iterations & mask) > 0) combination.Add(elements[bit]);
				}
				retval.Add(combination);
				iterations++;
			}

			return retval;
		}

		public static List<ArrayList> GetElementsCombinations(ArrayList elements)
		{
			if (elements.Count > 10) throw new ArgumentException("List too long");
			List<ArrayList> retval = new List<ArrayList>();
			Int32 iterations = 1;
			Int32 maskSource = 1 << elements.Count;
			while (iterations < maskSource)
			{
				Int32 mask;
				ArrayList combination = new ArrayList();
				for (Int32 bit = 0; bit < elements.Count; bit++)
				{
					mask = 1 << bit;
					if ((iterations & mask) > 0) combination.Add(elements[bit]);
				}
				retval.Add(combination);
				iterations++;
			}

			return retval;
		}
		
		/// <summary>
		/// The destination is cleared before copying, and values are copied by reference. If source
		/// and destination are the same table, it ends up empty.
		/// </summary>
		public static void CopyHashtable(Hashtable source, Hashtable destination)
		{
			destination.Clear();
			foreach (object o in source.Keys) destination[o] = source[o];
		}

		public static void Copy(IDictionary source, IDictionary destination)
		{
			destination.Clear();
			foreach (object o in source.Keys) destination[o] = source[o];
		}
		#endregion

        /// <summary>
        /// The constraint TIn : TOut lets each element convert implicitly to TOut. The new list
        /// holds the same element references.
        /// </summary>
        public static List<TOut> ListVariance<TIn, TOut>(List<TIn> list) where TIn : TOut
        {
            List<TOut> retval = new List<TOut>(list.Count);
            foreach(TIn element in list) retval.Add(element);
            return retval;
        }

	}
}
