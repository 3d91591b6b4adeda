/*
 * Decodes a 148-character product key back into a user name and a product string, and throws a
 * typed exception when a check fails. AnalyseKey drives a fixed pipeline. It strips tags and edge
 * fill chars, maps each character to a 6-bit value through the lazily built KeyChars table, undoes
 * a position permutation, packs every four 6-bit values into three bytes, verifies a byte-sum
 * checksum, XORs the 100 data bytes against 9 key bytes, and reads the result as 50 big-endian
 * UTF-16 characters. Each step expects the exact array length the step before produces, and the
 * constants fix those lengths. The only shared state is the static KeyChars table, filled on first
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dorronor.ProductKeyAna
{
    /// <summary>
    /// Exception related to the length of the key string
    /// </summary>
    public class InvalidKeyLength : ApplicationException
    {
        /// <summary>
        /// Thrown by AnalyseKey when the key, after tags and edge fill chars are stripped, is not
        /// exactly KeyLength characters long.
        /// </summary>
        public InvalidKeyLength()
        {
        }

        public InvalidKeyLength(string message)
            : base(message)
        {
        }

        public InvalidKeyLength(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }


    /// <summary>
    /// Exception related to invalid character in the key string
    /// </summary>
    public class InvalidChar : ApplicationException
    {
        /// <summary>
        /// Thrown by CharsToBytes4 for a character absent from KeyChars, with the
        /// KeyNotFoundException kept as the inner exception.
        /// </summary>
        public InvalidChar()
        {
        }

        public InvalidChar(string message)
            : base(message)
        {
        }

        public InvalidChar(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }


    /// <summary>
    /// Exception related to the checksum calculation
    /// </summary>
    public class ChecksumFailed : ApplicationException
    {
        /// <summary>
        /// Thrown by AnalyseKey when CheckChecksum finds that the stored sum differs from the
        /// computed one.
        /// </summary>
        public ChecksumFailed()
        {
        }

        public ChecksumFailed(string message) : base(message)
        {
        }

        public ChecksumFailed(string message, Exception innerException) : base(message, innerException)
        {
        }
    }


    /// <summary>
    /// Exception related to the product string
    /// </summary>
    public class InvalidProduct : ApplicationException
    {
        public InvalidProduct()
        {
        }

        public InvalidProduct(string message)
            : base(message)
        {
        }

        public InvalidProduct(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }


    /// <summary>
    /// Analyses the Product Key.
    /// 
    /// Simple product key consisting of a 148 byte string
    /// starting with the string "StartOfKey" and 
    /// ending with the string "EndOfKey".
    ///
    /// The main method AnalyseKey extracts provides product and user name.
    /// </summary>
    public class KeyAnalyser
    {
        #region Constants for Key Format

        // Structure of the Key
        private const int NrCharsUserName = 40;
        private const int NrCharsProduct = 10;
        /// <summary>
        /// 40 name characters plus 10 product characters give the 50 characters carried by every
        /// key.
        /// </summary>
        private const int NrCharsOrig = NrCharsUserName + NrCharsProduct;       // contains orig. chars
        /// <summary>
        /// Each UTF-16 character takes two bytes, high byte first, so 50 characters need 100 bytes.
        /// </summary>
        private const int NrBytesOrig = NrCharsOrig * 2;                        // consists of 100 code-bytes

        // "handmade XoR"
        private const int NrBytesXor = NrCharsOrig / 50 + 8;                    // 9 bytes additional XoR data
        /// <summary>
        /// Stored big-endian in the last two bytes of the decoded block.
        /// </summary>
        private const int NrBytesChecksum = 2;                                  // 2 bytes for cheksum, ushort
        /// <summary>
        /// 100 + 9 + 2 = 111 bytes, which is exactly what 148 six-bit characters hold: 148 × 6 =
        /// 888 bits = 111 × 8, so Bytes4to3 turns the 148 values into 111 bytes with no bits left
        /// over.
        /// </summary>
        private const int NrBytesTotal = NrBytesOrig + NrBytesXor + NrBytesChecksum;    // here: 111 bytes

        // Length of the Key
        private const int KeyLength = 148;

        // Tags
        private const string StartTag = "StartOfKey";
        /// <summary>
        /// Both tags are optional and are matched ignoring case under the current culture.
        /// </summary>
        private const string EndTag = "EndOfKey";

        // Fill-Chars in Key
        private const char FillChar = '-';      // spare char to spare bits
        private const int NrFillChar = 3;

        #endregion

        // Mapping of key chars to their 6-bit values
        private static SortedList<char, byte> KeyChars;


        #region Main Method

        /// <summary>
        /// Analyses the Product key.
        /// May raise exceptions if key string is invalid.
        /// </summary>
        /// <param name="key">Key-String to be analysed.</param>
        /// <param name="userName">User Name that comes with the key.</param>
        /// <param name="product">Product Info that comes with the key.</param>
        public static void AnalyseKey(string key, out string userName, out string product)
        {
            /// 1. get valid Key string
            /// remove all surrounding blanks and removes the starting and ending tags

            string ProductKey = key;

            // A null key throws NullReferenceException here, before any of the typed exceptions
            // can be raised.
            ProductKey = ProductKey.Trim();

            // The substring drops only the tag, so "StartOfKey" followed by 148 key chars leaves
            // just the 148 chars.
            if (ProductKey.StartsWith(StartTag, StringComparison.CurrentCultureIgnoreCase))
            { ProductKey = ProductKey.Substring(StartTag.Length, ProductKey.Length - StartTag.Length); }

            // The end tag is removed after the start tag, so a key carrying both tags loses both.
            if (ProductKey.EndsWith(EndTag, StringComparison.CurrentCultureIgnoreCase))
            { ProductKey = ProductKey.Substring(0, ProductKey.Length - EndTag.Length); }

            /// remove all Fill-Chars in Key, just to make sure they are not part of the key
            string TempKey = ProductKey;
            char[] FillChars = new char[] { FillChar };
            // Trim strips fill chars only at both ends; a '-' inside the key is not in KeyChars
            // and later makes CharsToBytes4 throw InvalidChar.
            ProductKey = TempKey.Trim(FillChars);

            /// make sure Key length is correct
            if (ProductKey.Length != KeyLength)
            { throw new InvalidKeyLength("Length of key string is invalid"); }



            /// 2. first step of decoding 
            /// reconstruct original char-values from Key-chars
            /// inverse the mapping of Base64
            byte[] KeyBytes1 = new byte[KeyLength];
            // Each of the 148 characters becomes a value from 0 to 63; an unknown character throws
            // InvalidChar before any further decoding.
            KeyBytes1 = CharsToBytes4(ProductKey);


            /// 3. second step of decoding 
            /// reverse last step of encoding
            /// only rearrange data and not change anything at the moment
            byte[] KeyBytesOrig4 = new byte[KeyLength];
            // The value order must be restored before bit packing, because Bytes4to3 depends on
            // which four values sit together in each group.
            KeyBytesOrig4 = RearrangeBytes(KeyBytes1);


            /// 4. remove spare bits that were introduced to put original data to 3 mod 4 length 
            /// basically the inverse of the function Byte4to3Bit(Byte[]...) 
            byte[] KeyBytesOrig3 = new byte[NrBytesTotal];
            // 148 six-bit values become 111 bytes: 100 data bytes, then 9 XOR bytes, then 2
            // checksum bytes.
            KeyBytesOrig3 = Bytes4to3(KeyBytesOrig4);


            /// 5. check the checksum
            /// Values are in the last few bytes
            if (!CheckChecksum(KeyBytesOrig3)) 
            { throw new ChecksumFailed("Checksum failed"); }

            /// 6. remove the orig content
            /// compare the first 109 Bytes using XoR to get the result
            byte[] KeyBytesOrig = new byte[NrBytesOrig];
            // The checksum was verified on the still-XORed bytes, so it guards the stored form,
            // not the decoded text.
            KeyBytesOrig = DecryptWithXor(KeyBytesOrig3);


            /// 7. convert to string
            string KeyInfo = BytesToString(KeyBytesOrig);


            /// 8. split user name and product
            userName = ExtractSubstring(KeyInfo, 0, NrCharsUserName);
            // Name and product occupy fixed slots, characters 0 to 39 and 40 to 49 of the
            // 50-character string, and each is cut at its first NUL.
            product = ExtractSubstring(KeyInfo, NrCharsUserName, NrCharsProduct);

        }

        
        /// <summary>
        /// Get substring (helper method).
        /// </summary>
        /// <param name="inString">Source string.</param>
        /// <param name="index">Starting point.</param>
        /// <param name="length">Length of the wanted part..</param>
        /// <returns>(Sub)string</returns>
        private static string ExtractSubstring(string inString, int index, int length)
        {
            // Both callers pass slices inside the 50-character string built from 100 bytes, so
            // this Substring stays in range.
            string TempString = inString.Substring(index, length);

            // empty chars at the end of key info are just there to increase the number of possible code keys
            // so remove all trailing \0 bytes ...

            string[] SplitString = TempString.Split(new char[] { (char)0 }, 2);

            // Split with a count of 2 stops at the first NUL, so element 0 is everything before
            // it. "Bob\0\0\0" gives "Bob", a slice with no NUL comes back whole, and one starting
            // with NUL gives an empty string. Any text after the first NUL is dropped, even if it
            // is not NUL.
            string ResultString = SplitString[0];

            return ResultString;
        }

        #endregion



        #region helper functions

        /// <summary>
        /// Converts an byte-array to a structered ASCII string.
        /// </summary>
        /// <param name="inBytes">Input value</param>
        /// <returns>corresponding string</returns>
        private static string BytesToString(byte[] inBytes)
        {
            /// Input - Checks
            if (inBytes.Length % 2 != 0) 
            { throw new System.ArgumentException("BytesToString(): Input has odd number of bytes: " + inBytes.Length.ToString()); }

            // Capacity is the number of chars produced, one per pair of input bytes.
            StringBuilder StrtoReturn = new StringBuilder(inBytes.Length / 2);
            for (int I = 0; I < inBytes.Length; I++)
            {
                // Each char is built at the odd index from the pair (I-1, I), so bytes 0 and 1
                // give char 0 and bytes 98 and 99 give char 49.
                if (I % 2 == 1)
                {
                    char next = BytesToChar(inBytes[I - 1], inBytes[I]);
                    StrtoReturn.Append(next);
                }
            }

            return StrtoReturn.ToString();

        }


        /// <summary>
        /// Conversion of two byte to Unicode character (two byte)
        /// </summary>
        /// <param name="highByte">MSB byte</param>
        /// <param name="lowByte">LSB byte</param>
        /// <returns>Resulting two byte value.</returns>
        private static char BytesToChar(byte highByte, byte lowByte)
        {
            ushort StartValue = (ushort)highByte;
            StartValue <<= 8;
            // Big-endian join: highByte 0x00 and lowByte 0x41 give 0x0041, which is 'A'.
            StartValue |= lowByte;

            // Any 16-bit value is accepted, including NUL, which ExtractSubstring later treats as
            // a terminator.
            char ResultChar = (char)StartValue;

            return ResultChar;
        }


        /// <summary>
        /// Convert two bytes to ushort value (2 byte)
        /// </summary>
        /// <param name="highByte">MSB byte</param>
        /// <param name="lowByte">LSB byte</param>
        /// <returns>Resulting two byte value</returns>
        private static ushort BytesToUshort(byte highByte, byte lowByte)
        {
            ushort StartValue = (ushort)highByte;
            StartValue <<= 8;
            // Same big-endian join as BytesToChar, e.g. 0x01 and 0x2C give 300.
            StartValue |= lowByte;

            return (StartValue);
        }




        /// <summary>
        /// Function to compute orignal string from encrypted string.
        /// The first NrBytesOrig bytes contain the data.
        /// The subsequent bytes do also contain data and must be used 
        /// in circular order for the XoR.
        /// </summary>
        /// <param name="inBytes">Bytes without fill-bits.</param>
        /// <returns>Bytes that represent the orig string.</returns>
        private static byte[] DecryptWithXor(byte[] inBytes)
        {
            byte[] ResultBytes = new byte[NrBytesOrig];

            // Only the first 100 bytes are decoded. Bytes 100 to 108 serve as the repeating key,
            // and the checksum bytes 109 and 110 are never read here.
            for (int I = 0; I < NrBytesOrig; I++)
            {
                // The key byte cycles with period 9: I = 0 uses byte 100, I = 8 uses byte 108, I =
                // 9 wraps back to byte 100 and I = 10 uses byte 101.
                int IndexOfXor = I % NrBytesXor + NrBytesOrig;
                ResultBytes[I] = (byte)(inBytes[I] ^ inBytes[IndexOfXor]);
            }


            return ResultBytes;
        }


        /// <summary>
        /// Computes the checksum and compares it with the stored value.
        /// </summary>
        /// <param name="inBytes">Array that entails the data and the checksum</param>
        private static bool CheckChecksum(byte[] inBytes)
        {
            /// special "dirty" check for cheksum:
            /// just a simple addition of bytes

            ushort Checksum = 0;
            // ushort addition wraps modulo 65536, but 109 bytes of at most 255 sum to at most
            // 27795, so with 111-byte input the sum never wraps.
            ushort CompareChecksum = 0;

            /// run through all bytes but the last two,
            /// which cotain the checksum!
            for (int I = 0; I < inBytes.Length - NrBytesChecksum; I++)
                { CompareChecksum += inBytes[I];}

            // get the last bytes and compare
            // here Ushort is expected

            byte HighByteChkSum = inBytes[inBytes.Length - NrBytesChecksum];
            // For 111 bytes the checksum is byte 109 (high) and byte 110 (low), so a byte sum of
            // 300 must be stored as 0x01, 0x2C.
            byte LowByteChkSum = inBytes[inBytes.Length - NrBytesChecksum + 1];

            Checksum = BytesToUshort(HighByteChkSum, LowByteChkSum);

            // The compared sum covers the 100 data bytes and the 9 XOR bytes together, so altering
            // either part fails the check.
            return (Checksum == CompareChecksum);
        }




        /// <summary>
        /// Converts a byte described by its index (where value is equal to index)
        /// to another index.
        /// 
        /// This is actually the inverse of "GetMixedIndex" that was used
        /// to encode the data ...
        /// </summary>
        /// <param name="inBytes">String encoded as arrays of values.</param>
        /// <returns>Same bytes but in an artificially different order.</returns>
        private static byte[] RearrangeBytes(byte[] inBytes)
        {
            // With any other length the mixed indices would not cover the array once each and
            // could point past its end, so such input is rejected.
            if (inBytes.Length != KeyLength)
            { throw new System.ArithmeticException("RearrangeBytes(): wrong length of input array. " + inBytes.Length + " instead of " + KeyLength); }

            byte[] RearrangedBytes = new byte[inBytes.Length];

            for (int I = 0; I < inBytes.Length; I++)
            { RearrangedBytes[I] = inBytes[GetMixedIndex(I)]; }

            return (RearrangedBytes);
        }


        /// <summary>
        /// Calculate artificial index of bytes, rearranging the
        /// character order in file.
        /// 
        /// Only the index is really used, chars are not computed
        /// in (purely) numerical way, e.g. with offsets.
        /// </summary>
        /// <param name="index">Starting index</param>
        /// <returns>Rearranged index</returns>
        private static int GetMixedIndex(int index)
        {
            // Because 13 shares no factor with 148 = 4 × 37, index × 13 mod 148 hits every
            // position from 0 to 147 exactly once, so no value is lost or duplicated. Index 0 maps
            // to itself.
            int NewIndex = (index * 13) % KeyLength;
            return NewIndex;
        }


        /// <summary>
        /// Extracts the 6 least significant bits from 4 bytes and converts
        /// back to a 3 byte array (inverse of Bytes3to4
        /// </summary>
        /// <param name="inBytes">Array of input bytes. Its length must be divisible by 4.</param>
        /// <returns>byte array that has 75% of the length of inBytes</returns>
        private static byte[] Bytes4to3(byte[] inBytes)
        {
            /// Input - Checks
            if (inBytes.Length % 4 != 0) 
            { throw new System.ArgumentException("Bytes3to4(): Length of input is not divisible by four: "+inBytes.Length.ToString()); }

            // Four 6-bit values (24 bits) become three bytes, so 148 values give 111 bytes.
            byte[] Result = new byte[(inBytes.Length / 4) * 3];

            for (int i = 0; i < inBytes.Length; i++)
            {
                if (i % 4 == 3)
                {
                    int Start = i - 3;      // this is the index of the first chunk                    
                    // Work happens at the last index of each group of four; the group starting at
                    // 4 writes output bytes 3, 4 and 5, hence (Start / 4) × 3.
                    int nextSX = (Start / 4) * 3;
                    
                    // take all six bits of first byte, the two most significant bits
                    // goes to Result[x]
                    Result[nextSX] = (byte)(inBytes[Start] << 2);

                    // take first 2 bits (most significant) from the second byte ...
                    Result[nextSX] |= (byte)((inBytes[Start + 1] & (32 + 16)) >> 4);

                    // now the next byte takes the last 4 bits
                    Result[nextSX + 1] = (byte)(inBytes[Start + 1] << 4);

                    // take the first four bits from third byte and add to byte 1
                    Result[nextSX + 1] |= (byte)((inBytes[Start + 2] & (32 + 16 + 8 + 4)) >> 2);

                    // take the last two bits and save in byte 2
                    Result[nextSX + 2] = (byte)(inBytes[Start + 2] << 6);
                    // Worked example: inputs 1, 2, 3, 4 give (1<<2)|0 = 4, then (2<<4)|0 = 32,
                    // then (3<<6)|4 = 196, and inputs 63, 63, 63, 63 give 255, 255, 255. The byte
                    // casts drop bits shifted past bit 7, which keeps only the low 4 bits of the
                    // second value and the low 2 of the third. Inputs from KeyChars are always
                    // below 64.
                    Result[nextSX + 2] |= (byte)(inBytes[Start + 3] & (32 + 16 + 8 + 4 + 2 + 1));
                }
            }


            return Result;
        }



        /// <summary>
        /// Converts the chars of a string to byte values 
        /// 
        /// A charValue always gives a 6-bit result, this is 
        /// to extend bit-array to a modulo 4 with bit 
        /// length ( 6 bit is missing for this )
        /// could be done before all data are stored in a file.
        /// </summary>
        /// <param name="inString">String to be converted.</param>
        /// <returns>Equivalent byte values.</returns>
        private static byte[] CharsToBytes4(string inString)
        {
            /// just to make sure the dictionary is filled
            FillKeyChars();

            // One output value per input character, so the array matches the string length.
            byte[] ByteValues = new byte[inString.Length];

            for (int I = 0; I < inString.Length; I++)
            {
                char OrigChar = inString[I];

                // The char lookup is case-sensitive, so 'l' and 'L' map to different values. A
                // character outside the 64-entry table makes the indexer throw
                // KeyNotFoundException, which is rewrapped.
                try { ByteValues[I] = KeyChars[OrigChar]; }
                catch (KeyNotFoundException Ex)
                { throw new InvalidChar("Key contains invalid characters.", Ex); }
                catch (Exception Ex)
                { throw Ex; }
            }

            return ByteValues;
        }



        /// <summary>
        /// Fills sorted list with state-chars and values.
        /// </summary>
        private static void FillKeyChars()
        {
            // The table is built once and then reused by every later call.
            if (KeyChars != null)
                { return; }
            
            /// 64 chars are required
            KeyChars = new SortedList<char, byte>(64);

            // The 64 characters map one-to-one onto values 0 to 63, which is why every key
            // character stands for exactly six bits. Adding a duplicate character would make
            // SortedList.Add throw ArgumentException, and changing any pairing changes how every
            // existing key decodes.
            KeyChars.Add('l', 0);
            KeyChars.Add('S', 1);
            KeyChars.Add('p', 2);
            KeyChars.Add('$', 3);                    // 00
            KeyChars.Add('k', 4);
            KeyChars.Add('q', 5);
            KeyChars.Add('O', 6);
            KeyChars.Add('P', 7);
            KeyChars.Add('N', 8);
            KeyChars.Add('6', 9);                       // 01

            KeyChars.Add('r', 10);
            KeyChars.Add('v', 11);
            KeyChars.Add('8', 12);
            KeyChars.Add('y', 13);
            KeyChars.Add('g', 14);
            KeyChars.Add('V', 15);
            KeyChars.Add('U', 16);
            KeyChars.Add('C', 17);
            KeyChars.Add('X', 18);
            KeyChars.Add('Q', 19);                      // 02

            KeyChars.Add('j', 20);
            KeyChars.Add('c', 21);
            KeyChars.Add('b', 22);
            KeyChars.Add('D', 23);
            KeyChars.Add('z', 24);
            KeyChars.Add('K', 25);
            KeyChars.Add('L', 26);
            KeyChars.Add('h', 27);
            KeyChars.Add('*', 28);
            KeyChars.Add('G', 29);                      // 03

            KeyChars.Add('1', 30);
            KeyChars.Add('B', 31);
            KeyChars.Add('E', 32);
            KeyChars.Add('2', 33);
            KeyChars.Add('e', 34);
            KeyChars.Add('n', 35);
            KeyChars.Add('M', 36);
            KeyChars.Add('f', 37);
            KeyChars.Add('H', 38);
            KeyChars.Add('w', 39);                      // 04

            KeyChars.Add('4', 40);
            KeyChars.Add('m', 41);
            KeyChars.Add('J', 42);
            KeyChars.Add('T', 43);
            KeyChars.Add('d', 44);
            KeyChars.Add('Z', 45);
            KeyChars.Add('0', 46);
            KeyChars.Add('3', 47);
            KeyChars.Add('5', 48);
            KeyChars.Add('W', 49);                      // 05

            KeyChars.Add('7', 50);
            KeyChars.Add('o', 51);
            KeyChars.Add('F', 52);
            KeyChars.Add('9', 53);
            KeyChars.Add('i', 54);
            KeyChars.Add('x', 55);
            KeyChars.Add('R', 56);
            KeyChars.Add('t', 57);
            KeyChars.Add('I', 58);
            KeyChars.Add('Y', 59);                      // 06

            KeyChars.Add('A', 60);
            KeyChars.Add('a', 61);
            KeyChars.Add('s', 62);
            KeyChars.Add('u', 63);                      // 07
        }


        #endregion

    }
}
