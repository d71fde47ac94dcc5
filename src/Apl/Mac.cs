/*
 * Static helpers for byte-level values held in big-endian order, where the first list element is
 * the most significant byte. Words and double words are assembled from byte lists and split back
 * into bytes. RotateBit chains these helpers to rotate a 4-byte window in place. The class also
 * formats the executing assembly's version as a short string.
 */
namespace SELLEZO.p5069_62.Apl
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// 計算用クラス
    /// メソッドにstaticキーワードをつけてインスタンス化せずに直接使用可能とする。（Factoryクラスのコストを最小にするため）
    /// </summary>
    public static class Mac
    {
#region プロパティ
        public static string AppliVersion
        {
            get
            {
                Version ver = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format(@"{0}.{1}{2}",ver.Major,ver.Minor,ver.Build);
            }
        }
#endregion

#region メソッド
        #region バイト処理
        /// <summary>
        /// 上位4ビットと下位4ビットをスワップ
        /// </summary>
        public static byte SwapBit(byte bytedata)
        {
            // The nibbles are passed to MakeByte in reversed roles, so 0xA5 becomes 0x5A.
            return Mac.MakeByte((byte)(bytedata & 0xF), (byte)((bytedata & 0xF0) >> 4));
        }

        /// <summary>
        /// 指定されたビット数だけ左にローテート
        /// 
        /// UInt32(32ビット)しか実施しないので注意！
        /// </summary>
        /// <param name="values"></param>
        /// <param name="offset"></param>
        /// <param name="n"></param>
        public static void RotateBit(List<byte> values, int offset, int n)
        {
            // 4バイト(32ビット)型に変換
            UInt32 dWordValue = MakeDWord(values.GetRange(offset, 4));

            // ビットローテート
            dWordValue = dWordValue << n | dWordValue >> (32 - n);

            // 配列に再格納
            values[offset] = HiByte(HiWord((int)dWordValue));
            // With the store above, the rotated value goes back most significant byte first, so 12
            // 34 56 78 rotated by 8 becomes 34 56 78 12. The int cast may turn negative, but every
            // step masks its result, so the bytes still come out right. The window needs offset +
            // 4 within the list, or GetRange throws.
            values[offset + 1] = LoByte(HiWord((int)dWordValue));
            values[offset + 2] = HiByte(LoWord((int)dWordValue));
            values[offset + 3] = LoByte(LoWord((int)dWordValue));
        }
        #endregion

        #region 値作成
        /// <summary>
        /// 上位4ビットと下位4ビットからバイト作成
        /// </summary>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <returns></returns>
        public static byte MakeByte(byte high,byte low)
        {
            // Only the low four bits of each argument are kept, so MakeByte(0x1A, 0x2B) gives
            // 0xAB.
            return (Byte)((low & 0xF) | (high & 0x0F) << 4);
        }

        /// <summary>
        /// 上位バイトと下位バイトからワード(符号なし)を作成
        /// </summary>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <returns></returns>
        public static UInt16 MakeWord(byte high, byte low)
        {
            // For example, MakeWord(0x12, 0x34) gives 0x1234.
            return (UInt16)((low & 0xFF) | ((high & 0xFF) << 8));
        }

        /// <summary>
        /// 指定数分の配列からワードを取り出す
        /// </summary>
        public static UInt16 MakeWord(List<byte> data)
        {
            // Fewer than two bytes yields 0, the same as the bytes 00 00. Bytes past the first two
            // are ignored.
            if( 2 > data.Count)
            {
                return 0;
            }

            return (UInt16)((data[1] & 0xFF) | ((data[0] & 0xFF) << 8));
        }

        /// <summary>
        /// 指定数分の配列からダブルワードを取り出す
        /// </summary>
        public static UInt32 MakeDWord(List<byte> data)
        {
            // Fewer than four bytes yields 0, and bytes past the fourth are ignored.
            if (4 > data.Count)
            {
                return 0;
            }

            // The first two bytes form the upper word, so 12 34 56 78 gives 0x12345678.
            return ((UInt32)MakeWord(data.GetRange(2, 2))) & 0xFFFF | ((UInt32)MakeWord(data.GetRange(0, 2)) & 0xFFFF) << 16;
        }

        /// <summary>
        /// 整数値をT型のサイズ分のバイト列(ビッグエンディアン)に変換
        /// </summary>
        public static List<byte> IntToBytes<T>(long value) where T : struct
        {
            // Only as many low bytes as T occupies are emitted, so IntToBytes<short>(0x12345)
            // gives 23 45, and IntToBytes<short>(-1) gives FF FF.
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
            List<byte> bytes = new List<byte>(size);
            for (int i = size - 1; i >= 0; i--)
            {
                bytes.Add((byte)((value >> (8 * i)) & 0xFF));
            }
            return bytes;
        }

        /// <summary>
        /// バイト列(ビッグエンディアン)からint値を作成
        /// </summary>
        public static int BitConverterToInt(List<byte> data)
        {
            // The cast keeps the low 32 bits, so FF FF FF FF gives -1. Shorter input is not
            // sign-extended, so FF FF gives 65535.
            return (int)BitConverterToLong(data);
        }

        /// <summary>
        /// バイト列(ビッグエンディアン)からlong値を作成
        /// </summary>
        public static long BitConverterToLong(List<byte> data)
        {
            long value = 0;
            foreach (byte b in data)
            {
                // Each byte enters from the right, so with more than eight bytes the earliest are
                // shifted out. An empty list gives 0.
                value = (value << 8) | b;
            }
            return value;
        }
        #endregion

        #region ワード処理
        /// <summary>
        /// 4バイト値から下位ワード値を抽出
        /// </summary>
        public static Int16 LoWord(Int32 value)
        {
            // Under default unchecked arithmetic the cast can go negative, e.g. 0x0000FFFF gives
            // -1. RotateBit relies on HiByte and LoByte undoing this.
            return (Int16)(value & 0xFFFF);
        }

        /// <summary>
        /// 4バイト値から上位ワード値を抽出
        /// </summary>
        public static Int16 HiWord(Int32 value)
        {
            // The shift on a negative int brings in sign bits, and the mask removes them before
            // the cast.
            return (Int16)((value >> 16) & 0xFFFF);
        }
        #endregion

        #region バイト処理
        /// <summary>
        /// 2バイト値から下位1byt値を抽出
        /// </summary>
        public static Byte LoByte(Int16 value)
        {
            return (Byte)(value & 0xFF);
        }
        /// <summary>
        /// 2バイト値から上位1byt値を抽出
        /// </summary>
        public static Byte HiByte(Int16 value)
        {
            // A negative value is sign-extended when promoted to int, and the mask drops those
            // bits after the shift, so -1 gives 0xFF.
            return (Byte)((value >> 8) & 0xFF);
        }
        /// <summary>
        /// 2バイト値から下位1byt値を抽出
        /// </summary>
        public static Byte LoByte(UInt16 value)
        {
            // Separate signed and unsigned overloads let the Int16 results of LoWord and HiWord
            // bind to the Int16 versions without a cast.
            return (Byte)(value & 0xFF);
        }
        /// <summary>
        /// 2バイト値から上位1byt値を抽出
        /// </summary>
        public static Byte HiByte(UInt16 value)
        {
            return (Byte)((value >> 8) & 0xFF);
        }
        #endregion
#endregion
    }
}
