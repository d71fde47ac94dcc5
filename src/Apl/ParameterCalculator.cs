/*
 * Evaluates parameter expression strings against register values, and reads or writes typed fields
 * of those registers. Eval<T>(client, text) strips spaces and picks the ':' half that matches
 * whether a client exists. It reduces parenthesised groups innermost first and replaces D/E
 * register references with GetRegister values. It then resolves comparisons and bitwise masks as
 * text and hands the rest to DataTable.Compute. GetRegister and SetRegister map each Length to a
 * byte, word, double word, nibble or single bit, and the formatting helpers take display decimals
 * from a shift factor.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SELLEZO.Serial.Modbus.Rtu;

namespace SELLEZO.p5069_62.Apl
{
    /// <summary>
    /// パラメータの式の評価と値の読み書きを行う
    /// </summary>
    internal static class ParameterCalculator
    {
        /// <summary>
        /// 小数点以下桁数を算出する。
        /// </summary>
        /// <param name="shift">補正倍率</param>
        /// <returns>小数点以下桁数</returns>
        internal static double ShiftFormat(double shift)
        {
            // Negative powers of ten give their digit count, and factors of 1 or more give 0.
            // Shift 0.01 gives |min(0, -2)| = 2, and shift 10 gives |min(0, 1)| = 0.
            return Math.Abs(Math.Min(0, Math.Log10(shift)));
        }

        /// <summary>
        /// Shift補正倍率を加味して丸めた値を取得する。
        /// </summary>
        /// <param name="shift">Shift補正倍率</param>
        /// <param name="value">値</param>
        /// <returns>Shift補正倍率を加味して丸めた値</returns>
        internal static double CalcRound(double shift, double value)
        {
            // Shiftを10で割って誤差を吸収する。
            var newShift = shift / 10;
            // Rounds to a tenth of the shift step using Math.Round's default to-even midpoint
            // rule. Shift 0.1 and value 1.234 give newShift 0.01, Round(123.4) = 123, result 1.23.
            return Math.Round(value / newShift) * newShift;
        }

        /// <summary>
        /// 小数点以下桁数が制御値と同じになるようにして、
        /// 表示用の文字列を返す。
        /// </summary>
        /// <param name="shift">補正倍率</param>
        /// <param name="value">値</param>
        /// <returns>表示用文字列</returns>
        internal static string GetFormattedValue(decimal shift, string value)
        {
            // TryParse uses the current culture and leaves decimalValue at 0 on failure, so empty
            // or unparseable text is shown as zero at the shift's precision.
            decimal.TryParse(value, out decimal decimalValue);
            return GetFormattedValue(shift, decimalValue);
        }

        /// <summary>
        /// 状態確認画面の数値を表示する形式に変換する
        /// </summary>
        /// <param name="shift">補正倍率</param>
        /// <param name="value">値</param>
        /// <returns>変換結果</returns>
        internal static string GetFormattedValue(decimal shift, decimal value)
        {
            // Builds a composite format such as {0:F2} from the digit count, so shift 0.01 and
            // value 3.5 produce "3.50".
            return string.Format($"{{0:F{ShiftFormat(double.Parse(shift.ToString()))}}}", value);
        }

        #region Evalの値丸めに関する処理
        /// <summary>
        /// Evalを実行するメソッド。
        /// </summary>
        /// <returns>Eval実行結果</returns>
        internal static T Eval<T>(Client client, string text)
            where T : struct
        {
            // The text is first reduced to a plain expression and then evaluated. Only exceptions
            // raised inside DataTable.Compute are caught; ones thrown during the reduction, such
            // as a hex address or operand that fails to parse, pass out of this method.
            return Eval<T>(ConvertParameter<T>(client, text));
        }

        /// <summary>
        /// パラメータの情報から上下限値を取得する
        /// </summary>
        /// <param name="length">Length型情報</param>
        private static decimal[] GetLimit(Length length)
        {
            // Index 0 holds the upper limit and index 1 the lower. Lengths not listed, such as the
            // ASCII ones, leave both at 0.
            var limitValue = new decimal[2];

            switch (length)
            {
                case Length.BH:
                case Length.BL:
                    limitValue[0] = byte.MaxValue;
                    limitValue[1] = byte.MinValue;
                    break;
                case Length.SBH:
                case Length.SBL:
                    limitValue[0] = sbyte.MaxValue;
                    limitValue[1] = sbyte.MinValue;
                    break;
                case Length.W:
                    limitValue[0] = ushort.MaxValue;
                    limitValue[1] = ushort.MinValue;
                    break;
                case Length.SW:
                    limitValue[0] = short.MaxValue;
                    limitValue[1] = short.MinValue;
                    break;
                case Length.DW:
                    limitValue[0] = uint.MaxValue;
                    limitValue[1] = uint.MinValue;
                    break;
                case Length.SDW:
                    limitValue[0] = int.MaxValue;
                    limitValue[1] = int.MinValue;
                    break;
                case Length.BIT15:
                case Length.BIT14:
                case Length.BIT13:
                case Length.BIT12:
                case Length.BIT11:
                case Length.BIT10:
                case Length.BIT9:
                case Length.BIT8:
                case Length.BIT7:
                case Length.BIT6:
                case Length.BIT5:
                case Length.BIT4:
                case Length.BIT3:
                case Length.BIT2:
                case Length.BIT1:
                case Length.BIT0:
                    limitValue[0] = 1;
                    limitValue[1] = 0;
                    break;
                case Length.BIT_15_12:
                case Length.BIT_11_8:
                case Length.BIT_7_4:
                case Length.BIT_3_0:
                    limitValue[0] = 15;
                    limitValue[1] = 0;
                    break;
                default:
                    break;
            }
            return limitValue;
        }

        /// <summary>
        /// パラメータの長さに応じてExpressionの値を丸める。
        /// </summary>
        /// <typeparam name="T">Expression実行結果の型</typeparam>
        /// <param name="value">Evalの実行結果</param>
        /// <param name="length">Lengthの型</param>
        /// <returns>丸めが実施されたかどうか</returns>
        internal static bool RoundLength<T>(ref T value, Length length)
            where T : struct
        {
            var limitValues = GetLimit(length);
            if (limitValues == null)
                return false;

            var upperLimit = limitValues[0];
            var lowerLimit = limitValues[1];
            // A 0/0 pair marks a length with no numeric range, so the value is left as it is.
            if (upperLimit == 0 && lowerLimit == 0)
                return false;

            // The value goes through dynamic to decimal so any numeric T can be compared. With
            // Length.BH, 300 clamps to 255 and -5 to 0, both returning true, while 100 stays and
            // returns false.
            var resultValue = (decimal)(dynamic)value;
            if (resultValue > upperLimit || resultValue < lowerLimit)
            {
                resultValue = Math.Min(upperLimit, Math.Max(lowerLimit, resultValue));
                value = (T)(dynamic)resultValue;
                return true;
            }
            return false;
        }

        #endregion

        #region Evalの前処理
        /// <summary>
        /// Evalを実行する前にパラメータを演算可能な形にする。
        /// </summary>
        /// <param name="client">通信用インスタンス</param>
        /// <param name="text">パラメータ</param>
        /// <returns>演算に適したパラメータ</returns>
        private static string ConvertParameter<T>(Client client, string text)
            where T : struct
        {
            // スペースを一時的に削除
            string newText = text.Replace(" ", string.Empty);

            // Empty input yields the literal "True" for bool or "0" otherwise, the same results
            // Eval gives on failure.
            if (string.IsNullOrEmpty(newText))
                return typeof(T) == typeof(bool) ? true.ToString() : 0.ToString();

            // ":"で区切られていたら、接続状態に応じた式を使用する
            newText = GetCurrentRefsText(client, newText);
            // Only the chosen ':' half goes on. Groups are resolved before the whole, so each
            // parenthesised part is already True/False or a number when the outer text is
            // processed.
            newText = MatchBracket<T>(client, newText);
            newText = Calculation<T>(client, newText);
            return newText;
        }

        /// <summary>
        /// (xx)にマッチする箇所を1つずつ処理していく
        /// </summary>
        /// <param name="text">パラメータ</param>
        /// <returns>置換結果</returns>
        private static string MatchBracket<T>(Client client, string text)
            where T : struct
        {
            // The leading greedy .* makes each match start at the last '(' that has a ')' after
            // it. The captured content therefore holds no ')' and is an innermost group, and the
            // trailing .* consumes the rest, so one match is expected per pass.
            Regex regex = new Regex(@".*\((?<ref>([^\)]*))\).*");
            string replaceText = text;
            while (true)
            {
                MatchCollection matches = regex.Matches(replaceText);
                // No match ends the loop: "((1>0))" becomes "(True)", then "True", then the loop
                // stops.
                if (matches.Count != 1)
                    break;

                string key = matches[0].Groups["ref"].Value;
                // Replace swaps every occurrence of the identical group text at once for the
                // evaluated result of its content.
                replaceText = replaceText.Replace($"({key})", Calculation<T>(client, key));
            }
            return replaceText;
        }

        /// <summary>
        /// パラメータを計算する。
        /// </summary>
        /// <param name="text">パラメータ</param>
        /// <returns>計算結果</returns>
        private static string Calculation<T>(Client client, string text)
            where T : struct
        {
            string newText = GetControllerValues(client, text);
            // Only boolean evaluations fold the && / || chain here; numeric ones keep the
            // substituted text as it is.
            if (typeof(T) == typeof(bool))
            {
                newText = EvalLogicalOperatorsText(newText);
            }
            return newText;
        }

        #endregion

        /// <summary>
        /// DataColumn.Expressionを実行するメソッド、例外発生時に0（bool型はtrue）を返却することでエラー判定の処理漏れを防止する。
        /// </summary>
        /// <returns>Eval実行結果</returns>
        private static T Eval<T>(string exp)
            where T : struct
        {
#pragma warning disable S2368
            // Any exception, from evaluation, parsing or conversion to T, falls into the catch.
            // The result is then true for bool or 0 otherwise, instead of the exception reaching
            // the caller.
            Type type = typeof(T);
            using var dt = new DataTable();
            try
            {
                if (type == typeof(bool))
                {
                    // The Compute result is turned into text and parsed, so it must read as true
                    // or false; anything else throws into the catch.
                    return (T)(object)Convert.ToBoolean(dt.Compute(exp, string.Empty).ToString());
                }
                // The expression is multiplied by 1.0 and converted to double. Truncate then drops
                // the fraction toward zero before the cast to T: 7.9 gives 7 and -7.9 gives -7.
                double value = Convert.ToDouble(dt.Compute("1.0 * " + exp, string.Empty).ToString());
                value = Math.Truncate(value);
                return (T)(dynamic)value;
            }
            catch (Exception)
            {
                return type == typeof(bool) ? (T)(object)true : (T)(dynamic)0;
            }
#pragma warning restore S2368
        }

        /// <summary>
        /// Expression中に&&、||の文字が含まれている場合の演算を行う
        /// </summary>
        /// <param name="text">パラメータ</param>
        /// <returns>計算結果</returns>
        private static string EvalLogicalOperatorsText(string text)
        {
            bool resultValue = false;
            // Splitting on both operators loses which one sat between the segments, so the loop
            // tracks index, a position in the original text, to read the operator back.
            string[] splitValues = text.Split(new string[] { "&&", "||" }, StringSplitOptions.None);
            // Each step moves index past the segment, and past the 2 operator characters too after
            // a later segment. For "True&&False", segment 0 sets True and index becomes 4; segment
            // 1 then reads "&&" at 4, giving False.
            for (int index = 0, count = 0; index < text.Length && count < splitValues.Length; index += splitValues[count].Length, count++)
            {
                if (bool.TryParse(splitValues[count], out bool value))
                {
                    if (index == 0)
                    {
                        resultValue = value;
                        continue;
                    }
                    // Operators apply strictly left to right with no precedence:
                    // "True||False&&False" gives (True||False)&&False = False.
                    switch (text.Substring(index, 2))
                    {
                        case "&&":
                            resultValue &= value;
                            break;
                        case "||":
                            resultValue |= value;
                            break;
                    }
                    index += 2;
                }
            }
            return resultValue.ToString();
        }

        /// <summary>
        /// パラメータにデバイスの値を代入する。
        /// </summary>
        /// <param name="client">コントローラとの通信インスタンス</param>
        /// <param name="input">パラメータ</param>
        /// <returns>計算済みパラメータ</returns>
        private static string GetControllerValues(Client client, string input)
        {
            string text = input;

            // Matches a reference such as D00A0[W] or E0010[BIT3]: D or E, four address
            // characters, and a Length enum name in brackets. D and E are handled the same way
            // here. The trailing .* swallows the rest of the text, so each scan yields only the
            // leftmost reference.
            var regex = new Regex($@"(?<ref>((?<dataOrEdit>(D|E))(?<address>[0-9a-zA-Z]{{4}})\[(?<length>({string.Join("|", Enum.GetNames(typeof(Length)))}))\]))(\s|\+|-|\*|/|$)?.*");
            // 終端を意味する記号を付け加えて、1文字目～最後の文字まで
            MatchCollection matches = regex.Matches(text + "$");
            // Rescanning after each replacement repeats until no reference remains.
            // "D0010[W]+D0011[SW]" with register values 5 and -2 becomes "5+-2".
            while (0 < matches.Count)
            {
                foreach (var match in matches.Cast<Match>())
                {
                    var wordAddress = match.Groups["address"].ToString();
                    if (!Enum.TryParse(match.Groups["length"].ToString(), out Length length))
                    {
                        length = Length.W;
                    }
                    var key = match.Groups["ref"].ToString();
                    // Every occurrence of the same reference text is replaced in one call by the
                    // value from GetRegister, which parses the address as hexadecimal.
                    text = text.Replace(key ?? "", GetRegister(client, wordAddress, length).ToString());
                }
                matches = regex.Matches(text + "$");
            }

            // Comparisons are resolved only after every reference has become a number.
            text = EvalBoolean(text);
            return text;
        }

        /// <summary>
        /// ":"が含まれていた場合、コントローラとスレーブのどちらで用の式かどうかで式を変更する
        /// </summary>
        /// <param name="client">シリアル通信用インスタンス</param>
        /// <param name="text">式</param>
        /// <returns>使用できる式</returns>
        private static string GetCurrentRefsText(Client client, string text)
        {
            if (text.Contains(":"))
            {
                // Text before the first ':' is used when a client is present, and text after it
                // when client is null. "D0001[W]>0:True" becomes "True" without a client.
                return text.Split(':')[client == null ? 1 : 0];
            }
            else
            {
                return text;
            }
        }

        /// <summary>
        /// コントローラの値が代入されたパラメータに含まれる演算子、比較演算子に応じた演算を行う
        /// </summary>
        /// <param name="text">パラメータ</param>
        /// <returns>計算結果</returns>
        private static string EvalBoolean(string text)
        {
            var newText = text;
            var splitValues = new string[] { "&&", "||" };

            // Each statement between && and || is handled on its own and replaced in place,
            // leaving the connectives for EvalLogicalOperatorsText.
            var logicalStatements = newText.Split(splitValues, StringSplitOptions.None);

            foreach (var statement in logicalStatements)
            {
                // '<' and '>' comparisons, including <= and >=, are evaluated by DataTable as a
                // boolean, which gives True if evaluation fails.
                if (statement.Contains("<") || statement.Contains(">"))
                {
                    newText = newText.Replace(statement, Eval<bool>(statement).ToString());
                }
                // For <= and >= the statement was already replaced above, so the Replace calls
                // below find nothing to change.
                if (statement.Contains("="))
                {
                    // Removing '!' before splitting lets != and = share one path; "==" splits into
                    // three parts and is skipped. Each side may be a bitwise mask: "0x0F&3=3"
                    // compares 3 with 3 and gives True.
                    var replaceStatements = statement.Replace("!", string.Empty).Split('=');
                    if (replaceStatements.Length == 2)
                    {
                        var leftValue = ConvertLogicTextToLong(CalcLogicalOperations(replaceStatements[0]));
                        var rightValue = ConvertLogicTextToLong(CalcLogicalOperations(replaceStatements[1]));
                        // The original statement text, with its '!', decides between inequality
                        // and equality.
                        if (statement.Contains("!="))
                        {
                            newText = newText.Replace(statement, (leftValue != rightValue).ToString());
                        }
                        else
                        {
                            newText = newText.Replace(statement, (leftValue == rightValue).ToString());
                        }
                    }
                }
            }
            return newText;
        }

        /// <summary>
        /// 論理演算の中で用いられる最小単位の文字列を数値に変換する。
        /// </summary>
        private static long ConvertLogicTextToLong(string text)
        {
            // Decimal text is tried first. Otherwise text containing 0x is read as hex through
            // UInt32, and anything else stays 0 because TryParse sets value to 0 on failure.
            var isNumeric = long.TryParse(text, out var value);
            if (!isNumeric && text.Contains("0x"))
            {
                value = Convert.ToUInt32(text.Replace("0x", ""), 16);
            }
            return value;
        }

        /// <summary>
        /// アドレスから値を取得する。
        /// </summary>
        /// <param name="wordAddress">対象アドレス</param>
        /// <param name="length">値のByte</param>
        /// <returns>アドレスから取得した値</returns>
        internal static long GetRegister(Client client, string wordAddress, Length length)
        {
            // The address string is parsed as hexadecimal, so "00A0" reads word 160.
            return GetRegister(client, Convert.ToUInt16(wordAddress, 16), length);
        }

        /// <summary>
        /// ASCII文字列を16進数で表現している文字列を返却する（通信ツールから送られている文字の確認のため）
        /// </summary>
        internal static string GetAscii(Client client, uint wordAddress)
        {
            // Reads 8 words from the address, decodes them as ASCII and removes NUL characters, so
            // zero padding disappears from the result.
            return Encoding.ASCII.GetString(client.Register.Read(wordAddress, 8).ToArray()).Replace("\0", string.Empty)??"";
        }

        /// <summary>
        /// アドレスから値を取得する。
        /// </summary>
        /// <param name="wordAddress">対象アドレス</param>
        /// <param name="length">値のByte</param>
        /// <returns>アドレスから取得した値</returns>
        internal static long GetRegister(Client client, uint wordAddress, Length length)
        {
            // A null client, or a length not listed below such as the ASCII ones, yields 0.
            if (client != null)
            {
                switch (length)
                {
                    case Length.BH:
                        return client.Register.ReadHiByte(wordAddress);
                    case Length.SBH:
                        // The sbyte cast keeps the sign: high byte 0xFF reads as -1 for SBH but
                        // 255 for BH.
                        return (sbyte)client.Register.ReadHiByte(wordAddress);
                    case Length.BL:
                        return client.Register.ReadLoByte(wordAddress);
                    case Length.SBL:
                        return (sbyte)client.Register.ReadLoByte(wordAddress);
                    case Length.W:
                        return client.Register.ReadWord<uint>(wordAddress);
                    case Length.SW:
                        return client.Register.ReadWord<int>(wordAddress);
                    case Length.DW:
                        return (uint)client.Register.ReadDWord(wordAddress);
                    case Length.SDW:
                        return (int)client.Register.ReadDWord(wordAddress);
                    case Length.BIT_15_12:      // Bit15～12の値（0～15）
                        // Nibble fields give 0 to 15. With high byte 0xA5, BIT_15_12 gives 0xA0 >>
                        // 4 = 10 and BIT_11_8 gives 5.
                        return (byte)((client.Register.ReadHiByte(wordAddress) & 0xf0) >> 4);
                    case Length.BIT_11_8:       // Bit11～8の値（0～15）
                        return (byte)((client.Register.ReadHiByte(wordAddress) & 0x0f));
                    case Length.BIT_7_4:        // Bit7～4の値（0～15）
                        return (byte)((client.Register.ReadLoByte(wordAddress) & 0xf0) >> 4);
                    case Length.BIT_3_0:        // Bit3～0の値（0～15）
                        return (byte)((client.Register.ReadLoByte(wordAddress) & 0x0f));
                    case Length.BIT15:
                        // Single bits return 1 when the masked bit is set and 0 otherwise. BIT15
                        // to BIT8 test the high byte and BIT7 to BIT0 the low byte.
                        return (byte)(((client.Register.ReadHiByte(wordAddress) & 0x80) > 0) ? 1 : 0);
                    case Length.BIT14:
                        return (byte)(((client.Register.ReadHiByte(wordAddress) & 0x40) > 0) ? 1 : 0);
                    case Length.BIT13:
                        return (byte)(((client.Register.ReadHiByte(wordAddress) & 0x20) > 0) ? 1 : 0);
                    case Length.BIT12:
                        return (byte)(((client.Register.ReadHiByte(wordAddress) & 0x10) > 0) ? 1 : 0);
                    case Length.BIT11:
                        return (byte)(((client.Register.ReadHiByte(wordAddress) & 0x08) > 0) ? 1 : 0);
                    case Length.BIT10:
                        return (byte)(((client.Register.ReadHiByte(wordAddress) & 0x04) > 0) ? 1 : 0);
                    case Length.BIT9:
                        return (byte)(((client.Register.ReadHiByte(wordAddress) & 0x02) > 0) ? 1 : 0);
                    case Length.BIT8:
                        return (byte)(((client.Register.ReadHiByte(wordAddress) & 0x01) > 0) ? 1 : 0);
                    case Length.BIT7:
                        return (byte)(((client.Register.ReadLoByte(wordAddress) & 0x80) > 0) ? 1 : 0);
                    case Length.BIT6:
                        return (byte)(((client.Register.ReadLoByte(wordAddress) & 0x40) > 0) ? 1 : 0);
                    case Length.BIT5:
                        return (byte)(((client.Register.ReadLoByte(wordAddress) & 0x20) > 0) ? 1 : 0);
                    case Length.BIT4:
                        return (byte)(((client.Register.ReadLoByte(wordAddress) & 0x10) > 0) ? 1 : 0);
                    case Length.BIT3:
                        return (byte)(((client.Register.ReadLoByte(wordAddress) & 0x08) > 0) ? 1 : 0);
                    case Length.BIT2:
                        return (byte)(((client.Register.ReadLoByte(wordAddress) & 0x04) > 0) ? 1 : 0);
                    case Length.BIT1:
                        return (byte)(((client.Register.ReadLoByte(wordAddress) & 0x02) > 0) ? 1 : 0);
                    case Length.BIT0:
                        return (byte)(((client.Register.ReadLoByte(wordAddress) & 0x01) > 0) ? 1 : 0);
                }
            }
            return 0;
        }

        /// <param name="length">値のByte</param>
        /// <param name="value">登録対象の値</param>
        internal static void SetRegister(Client client, uint wordAddress, Length length, long value)
        {
            // Nothing is written when client is null, and the ASCII lengths are ignored here.
            if (client != null)
            {
                switch (length)
                {
                    case Length.ASCII32:
                        break;
                    case Length.ASCII16:
                        break;
                    case Length.BH:
                    case Length.SBH:
                        // The byte cast keeps the low 8 bits, so 0x1FF writes 0xFF; signed and
                        // unsigned lengths share one path.
                        client.Register.WriteHiByte(wordAddress, (byte)value);
                        break;
                    case Length.BL:
                    case Length.SBL:
                        client.Register.WriteLoByte(wordAddress, (byte)value);
                        break;
                    case Length.W:
                        // W and SW write one word and DW and SDW write two, with the bytes coming
                        // from Mac.IntToBytes for the named type.
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>(value));
                        break;
                    case Length.SW:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<short>(value));
                        break;
                    case Length.DW:
                        client.Register.Write(wordAddress, 2, Mac.IntToBytes<uint>(value));
                        break;
                    case Length.SDW:
                        client.Register.Write(wordAddress, 2, Mac.IntToBytes<int>(value));
                        break;
                    case Length.BIT_15_12:      // Bit15～12
                        // Each field write reads the whole word, clears the field and ORs in the
                        // value masked to the field width and shifted into place. Word 0x1234 with
                        // value 0xF here gives 0x0234 | 0xF000 = 0xF234, and value bits outside
                        // the field are dropped.
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0xf000) | (value & 0x0f) << 12));
                        break;
                    case Length.BIT_11_8:       // Bit11～8
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0f00) | (value & 0x0f) << 8));
                        break;
                    case Length.BIT_7_4:        // Bit7～4
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x00f0) | (value & 0x0f) << 4));
                        break;
                    case Length.BIT_3_0:        // Bit3～0
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x000f) | (value & 0x0f) << 0));
                        break;
                    case Length.BIT15:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x8000) | (value & 0x01) << 15));
                        break;
                    case Length.BIT14:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x4000) | (value & 0x01) << 14));
                        break;
                    case Length.BIT13:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x2000) | (value & 0x01) << 13));
                        break;
                    case Length.BIT12:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x1000) | (value & 0x01) << 12));
                        break;
                    case Length.BIT11:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0800) | (value & 0x01) << 11));
                        break;
                    case Length.BIT10:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0400) | (value & 0x01) << 10));
                        break;
                    case Length.BIT9:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0200) | (value & 0x01) << 9));
                        break;
                    case Length.BIT8:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0100) | (value & 0x01) << 8));
                        break;
                    case Length.BIT7:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0080) | (value & 0x01) << 7));
                        break;
                    case Length.BIT6:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0040) | (value & 0x01) << 6));
                        break;
                    case Length.BIT5:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0020) | (value & 0x01) << 5));
                        break;
                    case Length.BIT4:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0010) | (value & 0x01) << 4));
                        break;
                    case Length.BIT3:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0008) | (value & 0x01) << 3));
                        break;
                    case Length.BIT2:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0004) | (value & 0x01) << 2));
                        break;
                    case Length.BIT1:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0002) | (value & 0x01) << 1));
                        break;
                    case Length.BIT0:
                        client.Register.Write(wordAddress, 1, Mac.IntToBytes<ushort>((client.Register.ReadWord<uint>(wordAddress) & ~0x0001) | (value & 0x01) << 0));
                        break;
                }
            }
        }

        #region 論理演算に関わる処理
        /// <summary>
        /// 論理演算を行い、演算結果で置換した文字列を返却する。
        /// </summary>
        /// <param name="text">論理演算子を含むパラメータ</param>
        internal static string CalcLogicalOperations(string text)
        {
            // When both & and | occur, only & is evaluated; text with neither is returned
            // unchanged.
            if (text.Contains("&"))
            {
                return CalcLogicalOperation('&', text);
            }
            if (text.Contains("|"))
            {
                return CalcLogicalOperation('|', text);
            }
            return text;
        }

        /// <summary>
        /// 論理演算を行う。
        /// </summary>
        /// <param name="logicalOperator">論理親演算子</param>
        /// <param name="text">処理対象の文字列</param>
        private static string CalcLogicalOperation(char logicalOperator, string text)
        {
            var newText = text;
            var withOperatorText = string.Empty;

            if (text.Contains(logicalOperator))
            {
                // Starting from all ones lets the first & keep the first operand, and starting
                // from zero lets the first | keep it.
                long resultValue = logicalOperator == '&' ? long.MaxValue : 0;
                // Each operand is folded into the result in order while the operand-and-operator
                // text is rebuilt. "0x0F&6" gives 15 & 6 = 6 and the rebuilt text "0x0F&6&".
                var splitTexts = text.Split(logicalOperator);
                for (int i = 0; i < splitTexts.Length; i++)
                {
                    var operand = splitTexts[i];
                    withOperatorText += string.Format("{0}{1}", operand, logicalOperator);
                    switch (logicalOperator)
                    {
                        case '&':
                            resultValue &= StrToLong(operand);
                            break;
                        case '|':
                            resultValue |= StrToLong(operand);
                            break;
                    }
                }
                // Trimming the trailing operator restores the original expression, which is then
                // replaced by the decimal result, so "0x0F&6" becomes "6".
                newText = newText.Replace(withOperatorText.TrimEnd('&').TrimEnd('|'), resultValue.ToString());
            }
            return newText;
        }

        /// <summary>
        /// 文字列を数値に変換する。
        /// </summary>
        /// <param name="text">変換対象の文字列</param>
        private static long StrToLong(string text)
        {
            // Operands are hex with a leading 0x or decimal, both read as UInt32. A minus sign, a
            // non-digit or a value above 4294967295 throws, and the exception passes out of
            // Eval<T>(client, text) uncaught.
            if (text.StartsWith("0x"))
            {
                return Convert.ToUInt32(text.Replace("0x", string.Empty), 16);
            }
            else
            {
                return Convert.ToUInt32(text);
            }
        }
        #endregion
    }
}
