/*
 * Base64 turns strings into Base64 text and back through a chosen encoding, with UTF-8 as the
 * default in the one-argument overloads. UTF8Code round-trips a string through UTF-8 bytes.
 */
using MiniJSON;
using System;
using System.Text;
using UnityEngine;

namespace Common{
    public  sealed class Base64{
        // 将字符串进行BASE64编码
        public  static  string EncodeBase64(Encoding encode,string source){

            String str = String.Empty;
            
            byte[] b =encode.GetBytes(source);

            try {
                str = Convert.ToBase64String(b);
            }
            catch{
                // If conversion fails, the unencoded source text is returned instead.
                str = source;
            }
            return str;
        }
        

        public static string EncodeBase64(string source){
            return Base64.EncodeBase64(Encoding.UTF8, source);
        }

        // 将字符串进行BASE64解码
        public static string DecodeBase64(Encoding encode, string result){
            string decode = String.Empty;
            // Only the byte-to-text step is guarded, so input that is not valid Base64 throws to
            // the caller rather than falling back.
            byte[] bytes = Convert.FromBase64String(result);
            try {
                decode = encode.GetString(bytes);
            }
            catch {
                decode = result;
            }
            return decode;
        }
        public static string DecodeBase64(string result){
            return Base64.DecodeBase64(Encoding.UTF8, result);
        }
    }


    public class UTF8Code{
        // 将字符串转换为UTF8编码格式
        public static string UTF8String(string input){
            UTF8Encoding encoding = new UTF8Encoding();
            // A round trip through UTF8Encoding leaves valid text unchanged and replaces lone
            // surrogates with U+FFFD.
            return encoding.GetString(encoding.GetBytes(input));
        }
    }
}
