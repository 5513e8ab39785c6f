/*
 * Encrypts and decrypts files with DES, using one of three fixed key/IV pairs chosen by the save
 * type. Output reads the whole input file as raw bytes and writes the encrypted bytes to the
 * output file. Input decrypts a file, reads the result as text and rewrites it as UTF-16 text.
 * Both public entry points fetch the key pair through GetTheStuff, so a file must be decrypted
 * with the same eSaveType it was encrypted with. Errors are passed to the global error list, and
 * Input reports failure by returning false.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Text;


namespace Beaver.Intern
{
    public class CSecTool
    {
        [DllImport("KERNEL32.DLL", EntryPoint = "RtlZeroMemory")]
        public static extern bool ZeroMemory(string Destination, int Length);

        public CSecTool() { }

        /// <summary>
        /// Assigns both out arrays on every branch: WoodCon and XMLValues each have their own pair,
        /// and any other type falls to the last pair. Each key and IV is 8 bytes, the size DES
        /// works with.
        /// </summary>
        private static void GetTheStuff(eSaveType typ, out byte[] Key, out byte[] IV)
        {
            if (typ == eSaveType.WoodCon)
            {
                //private Key placeholder
                Key = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
                IV = new byte[8] { 11, 12, 13, 14, 15, 16, 17, 18 };
            }
			else if (typ == eSaveType.XMLValues)
			{
				//pub Key placeholder
				Key = new byte[8] { 21, 22, 23, 24, 25, 26, 27, 28 };
				IV = new byte[8] { 31, 32, 33, 34, 35, 36, 37, 38 };
			}
			else
            {
                //pub Key placeholder
                Key = new byte[8] { 41, 42, 43, 44, 45, 46, 47, 48 };
                IV = new byte[8] { 51, 52, 53, 54, 55, 56, 57, 58 };
            }
        }

        public static void Output(string sInputFilename, string sOutputFilename, eSaveType typ)
        {
            try
            {
                byte[] Key; byte[] IV;
                GetTheStuff(typ, out Key, out IV);
                // Errors inside OutV are caught there, so the catch here only sees errors from the
                // key lookup.
                OutV(sInputFilename, sOutputFilename, Key, IV);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        public static bool Input(string sInputFilename, string sOutputFilename, eSaveType typ)
        {
            try
            {
                byte[] Key; byte[] IV;
                GetTheStuff(typ, out Key, out IV);
                // The result of InV is passed straight through, so false means the file could not
                // be opened, decrypted or written.
                return InV(sInputFilename, sOutputFilename, Key, IV);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }
		internal static void OutV(string sInputFilename, string sOutputFilename, byte[] k,byte[] iv)
		{
			FileStream FSinp = null;
			FileStream FSout = null;
			CryptoStream csOut = null;
			try
			{
                FSinp = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
				FSout = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
				// DES with a byte-array key uses CBC mode and PKCS7 padding by default, so the
				// output is rounded up to the next 8-byte block.
				ICryptoTransform icin = new DESCryptoServiceProvider().CreateEncryptor(k,iv);
				csOut = new CryptoStream(FSout, icin, CryptoStreamMode.Write);
				long length;
				byte[] vv = null;
				BinaryReader br = new BinaryReader(FSinp);
				length = new FileInfo(sInputFilename).Length;
				// The whole file is read into memory in one call, using the length reported by
				// FileInfo.
				vv = br.ReadBytes((int)length);
				csOut.Write(vv, 0, vv.Length);
			}
			catch (Exception)
			{
			}
			finally
			{
				// The CryptoStream is closed before FSout so that the final padded block is
				// flushed into the file before the file is closed.
				if (csOut != null)
					csOut.Close();
				if (FSinp != null)
					FSinp.Close();
				if (FSout != null)
					FSout.Close();
			}
		}

		internal static bool InV(string sInputFilename, string sOutputFilename, byte[] k,byte[] iv)
		{
			FileStream FSinp = null;
			CryptoStream csInp = null;
			StreamWriter SW = null;
			StreamReader SR = null;
			try
			{
                // Key and IV are set as properties here, so CreateDecryptor with no arguments uses
                // them.
                DESCryptoServiceProvider desp = new DESCryptoServiceProvider();
                desp.Key = k;
                desp.IV = iv;


                FSinp = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
				ICryptoTransform icDec = desp.CreateDecryptor();
				csInp = new CryptoStream(FSinp, icDec, CryptoStreamMode.Read);
				//
				if (File.Exists(sOutputFilename))
					File.Delete(sOutputFilename);
				// The old file is deleted just before this, so append mode starts on an empty
				// file. Encoding.Unicode writes UTF-16 little-endian with a byte order mark.
				SW = new StreamWriter(sOutputFilename, true, Encoding.Unicode);
				// The decrypted bytes are decoded with StreamReader's default encoding, UTF-8
				// unless a byte order mark says otherwise. As a result, the round trip keeps the
				// text and not the exact bytes.
				StreamReader sr = new StreamReader(csInp);
				// A wrong key or a damaged file usually fails here with a padding error. The
				// output file has already been created by then, so an empty file stays behind when
				// false is returned.
				string s = sr.ReadToEnd();
                
				SW.Write(s);
				SW.Flush();
				csInp.Close();
				FSinp.Close();
				SW.Close();
			}
			catch(Exception)
			{
                return false;
			}
			finally
			{
				if (csInp != null)
					csInp.Close();
				if (FSinp != null)
					FSinp.Close();
				if (SW != null)
					SW.Close();
				if (SR != null)
					SR.Close();
			}
            return true;

		}
  }//end class
}//end  namespace
