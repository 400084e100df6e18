/*
 * Encrypts or decrypts text as a chained hex cipher: Action "E" returns hex, "D" reverses it, and
 * any other Action returns null. Both text and key are first turned into UTF-8 bytes held one per
 * character, so every character code is between 0 and 255.
 */
using System;
using System.Text;
using Microsoft.VisualBasic;

namespace Encryption
{
    public class Encryption
    {
        public Encryption()
        {
        }

        public string Crypt(string Action, string Key, string Src)
        {
            int KeyPos = 0;

            Key = Encoding.Latin1.GetString(Encoding.UTF8.GetBytes(Key ?? ""));
            int Len_Key = Strings.Len(Key);

            int Seq;

            string Dest = default;
            int Temp_Key;
            int Offset;
            int SrcPos;
            if ((Action == "E"))
            {
                Temp_Key = 0x5b;
                Dest = Conversion.Hex(Temp_Key);
                Src = Encoding.Latin1.GetString(Encoding.UTF8.GetBytes(Src ?? ""));
                int Src_Len = Strings.Len(Src);
                // Each byte is shifted by the previous output byte, starting from the 0x5B seed,
                // then XORed with the key character, which cycles with 1-based positions. For
                // example, 'A' (65) with key 'k' (107) gives (65+91)%255=156, and 156^107=247, so
                // the output is "5BF7".
                for (SrcPos = 1; (SrcPos <= Src_Len); SrcPos++)
                {
                    Seq = (Strings.AscW(Strings.Mid(Src, SrcPos, 1)) + Temp_Key) % 255;
                    if ((KeyPos < Len_Key))
                        KeyPos = KeyPos + 1;
                    else
                    {
                        KeyPos = 1;
                    }
                    Seq = Seq ^ Strings.AscW(Strings.Mid(Key, KeyPos, 1));
                    Dest = Dest + Conversion.Hex(Seq).PadLeft(2, '0');
                    Temp_Key = Seq;
                }
            }
            else if ((Action == "D"))
            {
                // The first two hex digits are the seed, and each later pair is one byte.
                Temp_Key = (int)System.Math.Round(Conversion.Val("&H" + Strings.Left(Src, 2)));
                int Src_Len = Strings.Len(Src);
                for (SrcPos = 3; (SrcPos <= Src_Len); SrcPos = SrcPos + 2)
                {
                    Seq = (int)System.Math.Round(Conversion.Val("&H" + Strings.Trim(Strings.Mid(Src, SrcPos, 2))));
                    if ((KeyPos < Len_Key))
                        KeyPos = KeyPos + 1;
                    else
                    {
                        KeyPos = 1;
                    }
                    Offset = Seq ^ Strings.AscW(Strings.Mid(Key, KeyPos, 1));
                    // This undoes the modulo-255 wrap from encryption. For 247, 247^107=156, which
                    // is above 91, so 156-91=65, giving 'A'.
                    if ((Offset <= Temp_Key))
                        Offset = 255 + Offset - Temp_Key;
                    else
                    {
                        Offset = Offset - Temp_Key;
                    }
                    Dest = Dest + Strings.ChrW(Offset);
                    Temp_Key = Seq;
                }
                if (Dest != null)
                    Dest = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(Dest));
            }

            return Dest;
        }
    }
}
