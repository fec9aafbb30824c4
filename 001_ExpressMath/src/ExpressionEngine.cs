/*
 * Evaluates text formulas to a decimal by rewriting the formula string in stages. Calculate first
 * swaps each {name} for a value from the Variables list, then expands named functions, strips
 * spaces, and repeatedly reduces the innermost parenthesis pair with CalculateChunk until a flat
 * expression remains, which CalculateChunk reduces one operator at a time. Function arguments,
 * formula variables and stratified rows are evaluated by calling Calculate again, so nested
 * evaluations write into the same Log and raise the same CalcPass event. Rounding uses static
 * settings shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ExpressMath
{
    /// <summary>
    /// Each Calculate call appends to this instance's log instead of starting a fresh one, so call
    /// ClearLog between formulas to keep only one trace.
    /// </summary>
    public class ExpressionEngine
    {
        /// <summary>
        /// GetTypeOfItem maps a string to one of these by its first character only. Parenthesis
        /// never reaches CalculateChunk, because Calculate removes every bracket pair before the
        /// final reduction. Unknown covers letters and any other symbol.
        /// </summary>
        private enum eTypeOfItem : int
        {
            Unknown = 0,
            Parenthesis = 1,
            Exponent = 2,
            Multiply = 3,
            Divide = 4,
            Add = 5,
            Subtract = 6,
            Number = 7,
            Modulus = 8
        }

        /// <summary>
        /// Raised synchronously for every log message, right after it is appended to Log. Handlers
        /// run inside Calculate, so an exception thrown by a handler ends the calculation.
        /// </summary>
        public delegate void CalcPassHandler(string message);
        public event CalcPassHandler CalcPass;
        /// <summary>
        /// Trace text, one message per line with CRLF between lines. It grows across Calculate
        /// calls until ClearLog empties it.
        /// </summary>
        private string _log = "";
        public string Log
        {
            get
            {
                return _log;
            }
        }

        public ExpressionEngine()
        {
            Variables = new List<IFeeDetail>();
            // DefaultRoundingDecimalPlaces is static, so constructing any engine resets the places
            // for every other instance back to 2.
            DefaultRoundingDecimalPlaces = 2;
        }

        /// <summary>
        /// Only the text is reset; CalcPass subscribers stay attached.
        /// </summary>
        public void ClearLog()
        {
            _log = "";
        }

        private void UpdateLog(string message)
        {
            // The separator goes only between messages, so the log never starts with an empty
            // line.
            if (_log != "")
            {
                _log += "\r\n";
            }
            _log += message;
            // Handlers receive only the new message, not the earlier log.
            if (CalcPass != null)
            {
                CalcPass(message);
            }
        }

        /// <summary>
        /// Reduces a formula to one number. The string is rewritten in stages and each stage is
        /// logged. With roundResult true, the final value passes through RoundData using
        /// DefaultRoundingDecimalPlaces. It throws on unbalanced brackets or braces, unknown
        /// variables, malformed function calls and operators without operands, and most messages
        /// carry the partly rewritten formula.
        /// </summary>
        public decimal Calculate(string data, bool roundResult = false)
        {

            UpdateLog(data + "  Original");

            // Variables go first, so their values, including results of formula variables, are in
            // place before functions read their arguments.
            string calc = ReplaceVariables(data);
            UpdateLog(calc + "  After Replace Variables");

            // Functions run before the space strip, so date text, such as a date variable's value,
            // keeps its spaces while DateAdd, DateDiff and the month functions parse it.
            calc = ReplaceFunctions(calc);
            UpdateLog(calc + "  After Replace Functions");

            // Removing spaces makes digits contiguous for the character-by-character operand scans
            // in CalculateChunk, so "1 + 2" becomes "1+2".
            calc = calc.Replace(" ", "");

            UpdateLog(calc + "  After Trim Spaces");

            int openParen = -1;
            int closeParen = -1;
            string partialResult = "";
            string chunk = "";

            // Example: 10-(2+3) becomes 10-1*(2+3), then 10-1*5. The * pass takes -1 as its left
            // operand and writes +-5, giving 10+-5, which the + pass reduces to 5.
            calc = calc.Replace("-(", "-1*(");
            UpdateLog(calc + "  After -( to -1*(");

            // Adjacent groups multiply: (2)(3) becomes (2)*(3) and reduces to 6.
            calc = calc.Replace(")(", ")*(");
            UpdateLog(calc + "  After )( to )*(");

            // The first ")" and the last "(" before it enclose a group with no brackets inside, so
            // each pass evaluates an innermost group. Example: in 2*(3+(4-1)) the indices are 9
            // and 5, so (4-1) goes first, giving 2*(3+3), then 2*6, which the final CalculateChunk
            // turns into 12.
            closeParen = calc.IndexOf(")");
            if (closeParen == -1)
            {
                openParen = calc.LastIndexOf("(");
            }
            else
            {
                openParen = calc.LastIndexOf("(", closeParen);
            }

            // The loop stops as soon as either index is -1. The checks after it tell which bracket
            // was left without a partner.
            while (openParen > -1 && closeParen > -1)
            {
                // This is the text strictly between the brackets. With indices 5 and 9 in
                // 2*(3+(4-1)), it is 4-1.
                chunk = calc.Substring(openParen + 1, closeParen - openParen - 1);
                partialResult = CalculateChunk(chunk, "  Parenthesis: " + "(" + chunk + ")");

                // The group, brackets included, is replaced by its value. The branches cover a
                // group at the start of the string, at its end, and in the middle.
                if (openParen == 0)
                {
                    calc = partialResult + calc.Substring(closeParen + 1);
                }
                else
                {
                    if (closeParen == calc.Length - 1)
                    {
                        calc = calc.Substring(0, openParen) + partialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, openParen) + partialResult + calc.Substring(closeParen + 1);
                    }
                }
                UpdateLog(calc + "  Parenthesis: " + "(" + chunk + ") =" + partialResult);

                closeParen = calc.IndexOf(")");
                if (closeParen == -1)
                {
                    openParen = calc.LastIndexOf("(");
                }
                else
                {
                    openParen = calc.LastIndexOf("(", closeParen);
                }
            }

            // A "(" remains with no ")" after it, as in 2*(3.
            if (openParen > -1)
            {
                throw new Exception("Bad Formula ( is missing ): " + calc);
            }
            // A ")" remains with no "(" before it, as in 2)+3. LastIndexOf searches only backward
            // from closeParen, so no "(" lies to its left.
            if (closeParen > -1)
            {
                throw new Exception("Bad Formula } is missing {: " + calc);
            }

            // The remaining text has no brackets and is reduced to a single number string.
            calc = CalculateChunk(calc, "");

            // Convert.ToDecimal parses with the current culture, the same culture decimal.ToString
            // used to write the intermediate results.
            if (roundResult)
            {
                decimal nonRoundedResult = Convert.ToDecimal(calc);
                decimal roundedResult = RoundData(nonRoundedResult, DefaultRoundingDecimalPlaces);
                UpdateLog("Rounding: " + nonRoundedResult.ToString() + " to " + DefaultRoundingDecimalPlaces.ToString() + " decimal places = " + roundedResult.ToString());
                return roundedResult;
            }
            else
            {
                return Convert.ToDecimal(calc);
            }
        }


        /// <summary>
        /// Reduces a bracket-free expression by rewriting the string. It finds the leftmost
        /// operator of the current precedence level, scans outward for its operands, computes the
        /// value, splices it back, and repeats until that level is gone. The levels run ^, then * /
        /// % together, then + - together, so operators of one level apply left to right: 8/2*3
        /// gives 4*3 and then 12, and 2^3^2 gives 8^2 and then 64. The info text only decorates log
        /// lines. The return value is the remaining string, normally one signed number.
        /// </summary>
        private string CalculateChunk(string data, string info)
        {
            string calc = data;
            string partData = "";
            string leftData = "";
            string rightData = "";
            // Only the first operator of each level is listed. The checks below fold / and % into
            // the * pass and - into the + pass.
            string[] opOrder = { "^", "*", "+" };
            string op = "";
            string opToFind = "";
            int opLocation = -1;
            decimal partialResult = 0;
            int combineLeftLocation = -1;
            int combineRightLocation = -1;
            string strPartialResult = "";
            int opTwo = -1;

            for (int i = 0; i < opOrder.Length; i++)
            {
                op = opOrder[i];
                opToFind = op;

                opLocation = calc.IndexOf(opToFind);
                //prevent looking at first value for add or subtract
                if (opLocation == 0)
                {
                    // A leading + or - is a sign, not an operator, so the search restarts at index
                    // 1. Only the + pass is affected, because GetTypeOfItem here looks at the
                    // first character of the whole string.
                    if (GetTypeOfItem(calc) == eTypeOfItem.Add || GetTypeOfItem(calc) == eTypeOfItem.Subtract)
                    {
                        opLocation = calc.IndexOf(op, 1);
                    }
                }

                // Together with the % check below, this selects the leftmost of *, / and %. In
                // 6%4*2 the % runs first, giving 2*2 and then 4.
                opTwo = -1;
                if (opToFind == "*")
                {
                    opTwo = calc.IndexOf("/");
                    if (opTwo > -1)
                    {
                        if (opTwo < opLocation || opLocation == -1)
                        {
                            op = "/";
                            opLocation = opTwo;
                        }
                    }
                }

                if (opToFind == "*")
                {
                    opTwo = calc.IndexOf("%");
                    if (opTwo > -1)
                    {
                        if (opTwo < opLocation || opLocation == -1)
                        {
                            op = "%";
                            opLocation = opTwo;
                        }
                    }
                }


                // In the + pass, a binary - that comes before every + wins. A - at index 0 is a
                // sign and is skipped.
                if (opToFind == "+")
                {
                    opTwo = calc.IndexOf("-");
                    if (opTwo == 0)
                    {
                        opTwo = calc.IndexOf("-", 1);
                    }
                    if (opTwo > -1)
                    {
                        if (opTwo < opLocation || opLocation == -1)
                        {
                            op = "-";
                            opLocation = opTwo;
                        }
                    }
                }

                // Each iteration consumes one operator. The operand scans set the range from
                // combineLeftLocation to combineRightLocation that the result replaces.
                while (opLocation > -1)
                {
                    leftData = "";
                    combineLeftLocation = 0;
                    // This walks left over number characters. A + or - met here becomes the
                    // operand's sign and is consumed with it, so in 3-2*4 the left operand of * is
                    // -2. Any other operator ends the operand just after itself. If the scan
                    // reaches index 0 without a break, combineLeftLocation stays 0 and the operand
                    // runs from the start.
                    for (int pos = opLocation - 1; pos >= 0; pos--)
                    {
                        partData = calc.Substring(pos, 1);
                        if (GetTypeOfItem(partData) == eTypeOfItem.Number)
                        {
                            leftData = partData + leftData;
                        }
                        else
                        {
                            if (leftData == "")
                            {
                                throw new Exception("Bad Formula Operator missing left: " + calc);
                            }
                            else
                            {
                                if (GetTypeOfItem(partData) == eTypeOfItem.Add || GetTypeOfItem(partData) == eTypeOfItem.Subtract)
                                {
                                    leftData = partData + leftData;
                                    combineLeftLocation = pos;
                                    break;
                                }
                                else
                                {
                                    // This is reached when a non-sign operator sits at the very
                                    // start, as in *2^3, so the ^ has a left operand but the text
                                    // before it does not parse.
                                    if (pos == 0)
                                    {
                                        throw new Exception("Bad Formula Operator Left Order: " + calc);
                                    }
                                    else
                                    {
                                        combineLeftLocation = pos + 1;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    rightData = "";
                    combineRightLocation = calc.Length - 1;
                    // This walks right over number characters. A + or - directly after the
                    // operator is taken as the operand's sign, so 2*-3 multiplies by -3. The
                    // operand ends before the next non-number character, and combineRightLocation
                    // marks its last character; it stays at the end of the string if no such
                    // character follows.
                    for (int pos = opLocation + 1; pos < calc.Length; pos++)
                    {
                        partData = calc.Substring(pos, 1);
                        if (GetTypeOfItem(partData) == eTypeOfItem.Number)
                        {
                            rightData = rightData + partData;
                        }
                        else
                        {
                            if (rightData == "")
                            {
                                if (GetTypeOfItem(partData) == eTypeOfItem.Add || GetTypeOfItem(partData) == eTypeOfItem.Subtract)
                                {
                                    rightData = partData;
                                }
                                else
                                {
                                    throw new Exception("Bad Formula Operator Right Order: " + calc);
                                }
                            }
                            else
                            {
                                combineRightLocation = pos - 1;
                                break;
                            }
                        }
                    }

                    // decimal.TryParse rejects texts the character scans accept, such as a lone -
                    // or 1.2.3.
                    if (leftData != "" && rightData != "")
                    {
                        if (!IsNumeric(leftData))
                        {
                            throw new Exception("Bad Formula Left Not Number: " + calc);
                        }
                        if (!IsNumeric(rightData))
                        {
                            throw new Exception("Bad Formula Right Not Number: " + calc);
                        }
                        switch (GetTypeOfItem(op))
                        {
                            case eTypeOfItem.Modulus:
                                partialResult = Convert.ToDecimal(leftData) % Convert.ToDecimal(rightData);
                                break;
                            case eTypeOfItem.Exponent:
                                // The exponent is computed in double and converted back. A result
                                // that is NaN or outside the decimal range makes Convert.ToDecimal
                                // throw OverflowException.
                                partialResult = Convert.ToDecimal(System.Math.Pow(Convert.ToDouble(leftData), Convert.ToDouble(rightData)));
                                break;
                            case eTypeOfItem.Multiply:
                                partialResult = Convert.ToDecimal(leftData) * Convert.ToDecimal(rightData);
                                break;
                            case eTypeOfItem.Divide:
                                // A zero divisor yields 0 instead of an exception, so 5/0 reduces
                                // to 0. The % case has no such check, and the decimal % operator
                                // throws DivideByZeroException for a zero right operand.
                                if (Convert.ToDouble(rightData) == 0)
                                {
                                    partialResult = 0;
                                }
                                else
                                {
                                    partialResult = Convert.ToDecimal(leftData) / Convert.ToDecimal(rightData);
                                }                                
                                break;
                            case eTypeOfItem.Add:
                                partialResult = Convert.ToDecimal(leftData) + Convert.ToDecimal(rightData);
                                break;
                            case eTypeOfItem.Subtract:
                                partialResult = Convert.ToDecimal(leftData) - Convert.ToDecimal(rightData);
                                break;
                            case eTypeOfItem.Unknown:
                                throw new Exception("Bad Formula Operator Unknown: " + calc);
                        }

                        // decimal.ToString uses the current culture. GetTypeOfItem counts both .
                        // and , as number characters, so the written value stays one operand on
                        // the next scan.
                        strPartialResult = partialResult.ToString();
                        if (combineLeftLocation == 0)
                        {
                            calc = strPartialResult + calc.Substring(combineRightLocation + 1);
                        }
                        else
                        {
                            string _partOfCalc = "";
                            _partOfCalc = calc.Substring(combineLeftLocation - 1, 1);
                            // A sign consumed into the left operand now lives inside the result,
                            // so a + is put back when a digit precedes the replaced range. Thus
                            // 3+2*4 becomes 3+8, and 3-2*4 becomes 3+-8, which the + pass reduces
                            // to -5.
                            if (GetTypeOfItem(_partOfCalc) == eTypeOfItem.Number)
                                strPartialResult = "+" + strPartialResult;


                            if (combineRightLocation == calc.Length - 1)
                            {
                                calc = calc.Substring(0, combineLeftLocation) + strPartialResult;
                            }
                            else
                            {
                                calc = calc.Substring(0, combineLeftLocation) + strPartialResult + calc.Substring(combineRightLocation + 1);
                            }
                        }
                    }
                    else
                    {
                        // If only one operand was found, the other side is missing, as in 2* or
                        // *3, and an exception is thrown.
                        if (leftData != "")
                        {
                            throw new Exception("Bad Formula Operator Right Not Found: " + calc);
                        }
                        else
                        {
                            if (rightData != "")
                            {
                                throw new Exception("Bad Formula Operator Left Not Found: " + calc);
                            }
                        }
                    }

                    // The operands are logged as scanned, with any consumed sign included, so
                    // 3-2*4 logs -2*4=+-8.
                    UpdateLog(calc + "  Operator: " + leftData + op + rightData + "=" + strPartialResult + "    " + info);
                    // op may have been switched to /, % or -. It is reset so the next search
                    // begins from the level's first operator and repeats the same leftmost
                    // selection.
                    op = opToFind;
                    opLocation = calc.IndexOf(opToFind);
                    //prevent looking at first value for add or subtract
                    if (opLocation == 0)
                    {
                        if (GetTypeOfItem(calc) == eTypeOfItem.Add || GetTypeOfItem(calc) == eTypeOfItem.Subtract)
                        {
                            opLocation = calc.IndexOf(op, 1);
                        }
                    }

                    opTwo = -1;
                    if (opToFind == "*")
                    {
                        opTwo = calc.IndexOf("/");
                        if (opTwo > -1)
                        {
                            if (opTwo < opLocation || opLocation == -1)
                            {
                                op = "/";
                                opLocation = opTwo;
                            }
                        }
                    }

                    if (opToFind == "*")
                    {
                        opTwo = calc.IndexOf("%");
                        if (opTwo > -1)
                        {
                            if (opTwo < opLocation || opLocation == -1)
                            {
                                op = "%";
                                opLocation = opTwo;
                            }
                        }
                    }

                    if (opToFind == "+")
                    {
                        opTwo = calc.IndexOf("-");
                        if (opTwo == 0)
                        {
                            opTwo = calc.IndexOf("-", 1);
                        }

                        if (opTwo > -1)
                        {
                            if (opTwo < opLocation || opLocation == -1)
                            {
                                op = "-";
                                opLocation = opTwo;
                            }
                        }
                    }
                }
            }
            return calc;
        }

        /// <summary>
        /// Only the first character counts, so a whole operand or expression can be passed. An
        /// empty string makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private eTypeOfItem GetTypeOfItem(string dataPiece)
        {
            switch (dataPiece.Substring(0, 1))
            {
                case "(":
                case ")":
                    return eTypeOfItem.Parenthesis;
                case "^":
                    return eTypeOfItem.Exponent;
                case "%":
                    return eTypeOfItem.Modulus;
                case "*":
                    return eTypeOfItem.Multiply;
                case "/":
                    return eTypeOfItem.Divide;
                case "+":
                    return eTypeOfItem.Add;
                case "-":
                    return eTypeOfItem.Subtract;
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                // Both . and , count as number characters, so an operand written with either
                // separator is scanned whole. decimal.TryParse later decides whether it is a valid
                // number in the current culture.
                case ".":
                case ",":
                    return eTypeOfItem.Number;
                default:
                    return eTypeOfItem.Unknown;
            }
        }

        /// <summary>
        /// Expands the named functions in a fixed order: DateAdd, DateDiff, CalendarMonths,
        /// MonthDiff, Max, Min, Stratified, Ceiling, CeilingPer100, "!", ROUND and then "Math.".
        /// Each name is found case-insensitively. Its arguments run from the first "(" after the
        /// name to the first ")" after that, so arguments cannot contain parentheses. The whole
        /// call, name included, is replaced by its result text. Max, Min, Ceiling and ROUND
        /// directly preceded by "Math." are left to the "Math." pass.
        /// </summary>
        private string ReplaceFunctions(string data)
        {
            // Each pass replaces every call of its name before the next pass starts. A call of an
            // earlier name can therefore sit inside the arguments of a later one. For example, in
            // DateDiff(DateAdd(x,5),y) the DateAdd call is already date text when the DateDiff
            // pass looks for its ")".
            string calc = data;

            int loc = -1;
            int locClose = -1;

            string strParams = "";
            int openParen = -1;
            string strPartialResult = "";

            //Process DateAdd
            loc = calc.ToLower().IndexOf("DateAdd".ToLower());
            // Each iteration splices one call and searches again from the start, so the loop ends
            // when no call of that name remains. A missing "(" or ")" leaves locClose at -1 and
            // throws.
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula DateAdd missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                // Arguments are split on every comma, so an argument cannot contain a comma of its
                // own.
                string[] values = strParams.Split(',');
                if (values.Length != 2)
                {
                    throw new System.Exception("Bad Formula DateAdd does not have 2 values: " + calc);
                }

                if (!IsDate(values[0]))
                {
                    throw new System.Exception("Bad Formula DateAdd Date1 not valid: " + calc);
                }

                // The day count may be an expression, which a nested Calculate evaluates and logs.
                // That call sees the variables already replaced by the outer call.
                if (!IsNumeric(values[1]))
                {
                    //recursive call to calculate
                    values[1] = Calculate(values[1]).ToString();
                    if (!IsNumeric(values[1]))
                    {
                        throw new System.Exception("Bad Formula DateAdd 2nd Param not valid: " + calc);
                    }
                }

                // A first date that parses to DateTime.MinValue gives 0 instead of a date.
                if (Convert.ToDateTime(values[0]) == DateTime.MinValue)
                {
                    strPartialResult = "0";
                }
                else
                {
                    // AddDays takes a double, so fractional and negative day counts are accepted.
                    // The result is the date part written with DateTime.ToString, so later date
                    // functions can parse it.
                    DateTime tempDt = Convert.ToDateTime(values[0]).AddDays(Convert.ToDouble(values[1]));
                    strPartialResult = tempDt.Date.ToString();
                }
               
                // The replacement covers the name through the closing ")". The branches handle a
                // call at the start, at the end, or in the middle of the text.
                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }

                // The search starts over because the string changed length.
                loc = calc.ToLower().IndexOf("DateAdd".ToLower());
            }

            //process DateDiff
            loc = calc.ToLower().IndexOf("DateDiff".ToLower());
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula DateDiff missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 2)
                {
                    throw new System.Exception("Bad Formula DateDiff does not have 2 values: " + calc);
                }

                // Unparseable dates become DateTime.MinValue, which the check below turns into 0,
                // so a bad date yields 0 instead of an error.
                if (!IsDate(values[0]))
                {
                    values[0] = DateTime.MinValue.ToString();
                }
                if (!IsDate(values[1]))
                {
                    values[1] = DateTime.MinValue.ToString();
                }

                if (Convert.ToDateTime(values[0]) == DateTime.MinValue || Convert.ToDateTime(values[1]) == DateTime.MinValue)
                {
                    strPartialResult = "0";
                }
                else
                {
                    // This is the second date minus the first, in whole days with any remainder
                    // dropped, and it is negative when the second date is earlier. A first date on
                    // the 1st and a second on the 11th of the same month give 10.
                    TimeSpan tempDt = Convert.ToDateTime(values[1]).Subtract(Convert.ToDateTime(values[0]));
                    strPartialResult = tempDt.Days.ToString();
                }

                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = calc.ToLower().IndexOf("DateDiff".ToLower());
            }

            //process calendarmonthdiff
            loc = calc.ToLower().IndexOf("CalendarMonths".ToLower());
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula CalendarMonths missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 2)
                {
                    throw new System.Exception("Bad Formula CalendarMonths does not have 2 values: " + calc);
                }

                if (!IsDate(values[0]))
                {
                    values[0] = DateTime.MinValue.ToString();
                }
                if (!IsDate(values[1]))
                {
                    values[1] = DateTime.MinValue.ToString();
                }

                if (Convert.ToDateTime(values[0]) == DateTime.MinValue || Convert.ToDateTime(values[1]) == DateTime.MinValue)
                {
                    strPartialResult = "0";
                }
                else
                {
                    TimeSpan tempDt = Convert.ToDateTime(values[1]).Subtract(Convert.ToDateTime(values[0]));
                    // CalendarMonths gives 0 unless the second date is at least one whole day
                    // after the first.
                    if(tempDt.Days <= 0)
                    {
                        strPartialResult = "0";
                    }
                    else
                    {
                        // The second argument is passed as payDate and the first as dueDate.
                        strPartialResult = CalendarMonthDiff(Convert.ToDateTime(values[1]), Convert.ToDateTime(values[0])).ToString();
                    }                    
                }

                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = calc.ToLower().IndexOf("CalendarMonths".ToLower());
            }

            //process monthdiff
            loc = calc.ToLower().IndexOf("MonthDiff".ToLower());
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula MonthDiff missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 2)
                {
                    throw new System.Exception("Bad Formula MonthDiff does not have 2 values: " + calc);
                }

                if (!IsDate(values[0]))
                {
                    values[0] = DateTime.MinValue.ToString();
                }
                if (!IsDate(values[1]))
                {
                    values[1] = DateTime.MinValue.ToString();
                }

                if (Convert.ToDateTime(values[0]) == DateTime.MinValue || Convert.ToDateTime(values[1]) == DateTime.MinValue)
                {
                    strPartialResult = "0";
                }
                else if (Convert.ToDateTime(values[1]).Subtract(Convert.ToDateTime(values[0])).Days <= 0 || Convert.ToDateTime(values[1]) == new DateTime(2000, 1, 1) || Convert.ToDateTime(values[0]) == new DateTime(2000, 1, 1) )
                {
                    strPartialResult = "0";
                }
                else
                {
                    // Only month boundaries count. A first date on the 31st and a second date on
                    // the 1st of the next month give 1, and this holds across a year end as well.
                    strPartialResult = MonthDiff(Convert.ToDateTime(values[1]), Convert.ToDateTime(values[0])).ToString();
                }

                if (loc == 0)
                {
                    calc  = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if(locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }                   
                }
                loc = calc.ToLower().IndexOf("MonthDiff".ToLower());
            }

            //process max
            loc = IndexOfOwn(calc, "Max");
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula Max missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 2)
                {
                    throw new System.Exception("Bad Formula Max does not have 2 values: " + calc);
                }

                // An argument is used as is when it parses as a decimal; otherwise a nested
                // Calculate evaluates it. Max(2,3*4) gives 12.
                if (!IsNumeric(values[0]))
                {
                    //recursive call to calculate
                    values[0] = Calculate(values[0]).ToString();
                    if (!IsNumeric(values[0]))
                    {
                        throw new System.Exception("Bad Formula Max 1st Param not valid: " + calc);
                    }
                }

                if (!IsNumeric(values[1]))
                {
                    //recursive call to calculate
                    values[1] = Calculate(values[1]).ToString();
                    if (!IsNumeric(values[1]))
                    {
                        throw new System.Exception("Bad Formula Max 2nd Param not valid: " + calc);
                    }
                }

                // Both values are compared as decimals and written back with decimal.ToString.
                strPartialResult = System.Math.Max(Convert.ToDecimal(values[0]), Convert.ToDecimal(values[1])).ToString();
                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = IndexOfOwn(calc, "Max");
            }


            //process min
            loc = IndexOfOwn(calc, "Min");
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula Min missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 2)
                {
                    throw new System.Exception("Bad Formula Min does not have 2 values: " + calc);
                }

                if (!IsNumeric(values[0]))
                {
                    //recursive call to calculate
                    values[0] = Calculate(values[0]).ToString();
                    if (!IsNumeric(values[0]))
                    {
                        throw new System.Exception("Bad Formula Min 1st Param not valid: " + calc);
                    }
                }

                if (!IsNumeric(values[1]))
                {
                    //recursive call to calculate
                    values[1] = Calculate(values[1]).ToString();
                    if (!IsNumeric(values[1]))
                    {
                        throw new System.Exception("Bad Formula Min 2nd Param not valid: " + calc);
                    }
                }

                // This works like Max but keeps the smaller value. In Min(5,2-7), the second
                // argument evaluates to -5, so the result is -5.
                strPartialResult = System.Math.Min(Convert.ToDecimal(values[0]), Convert.ToDecimal(values[1])).ToString();
                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = IndexOfOwn(calc, "Min");
            }

            //process stratified pull value
            loc = calc.ToLower().IndexOf("Stratified".ToLower());
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula Stratified missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 2)
                {
                    throw new System.Exception("Bad Formula Stratified does not have 2 values: " + calc);
                }

                // The first argument is a variable name written without braces, because braces
                // would already have been replaced, so a numeric first argument is rejected.
                if (IsNumeric(values[0]))
                {
                    throw new System.Exception("Bad Formula Stratified 1st Param not valid: " + calc);
                }

                if (!IsNumeric(values[1]))
                {
                    //recursive call to calculate
                    values[1] = Calculate(values[1]).ToString();
                    if (!IsNumeric(values[1]))
                    {
                        throw new System.Exception("Bad Formula Stratified 2nd Param not valid: " + calc);
                    }
                }

                // GetStratified gives the value of the matching row whose range holds the amount,
                // or 0 when no row matches.
                strPartialResult = GetStratified(values[0], Convert.ToDecimal(values[1])).ToString();
                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = calc.ToLower().IndexOf("Stratified".ToLower());
            }

            //Process Ceiling
            loc = IndexOfOwn(calc, "Ceiling(");
            // The search text includes "(" so that CeilingPer100, handled next, is not taken for
            // Ceiling.
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula Ceiling missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 1)
                {
                    throw new System.Exception("Bad Formula Ceiling does not have 1 values " + calc);
                }

                if(values[0].Trim() == "")
                {
                    throw new System.Exception("Bad Formula Ceiling missing parameter: " + calc);
                }

                if (!IsNumeric(values[0]))
                {
                    //recursive call to calculate
                    values[0] = Calculate(values[0]).ToString();
                    if (!IsNumeric(values[0]))
                    {
                        throw new System.Exception("Bad Formula Ceiling 1st Param not valid: " + calc);
                    }
                }

                // Rounds toward positive infinity: 2.1 gives 3 and -2.1 gives -2.
                strPartialResult = System.Math.Ceiling(Convert.ToDecimal(values[0])).ToString();
                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = IndexOfOwn(calc, "Ceiling(");
            }


            //Process CeilingPer100
            loc = calc.ToLower().IndexOf("CeilingPer100".ToLower());
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula CeilingPer100 missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 1)
                {
                    throw new System.Exception("Bad Formula CeilingPer100 does not have 1 values " + calc);
                }

                if (values[0].Trim() == "")
                {
                    throw new System.Exception("Bad Formula CeilingPer100 missing parameter: " + calc);
                }

                if (!IsNumeric(values[0]))
                {
                    //recursive call to calculate
                    values[0] = Calculate(values[0]).ToString();
                    if (!IsNumeric(values[0]))
                    {
                        throw new System.Exception("Bad Formula CeilingPer100 1st Param not valid: " + calc);
                    }
                }

                // The value is divided by 100 before rounding up: 250 gives 3, and 300 also gives
                // 3.
                strPartialResult = System.Math.Ceiling(Convert.ToDecimal(values[0]) / 100).ToString();
                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = calc.ToLower().IndexOf("CeilingPer100".ToLower());
            }

            //process factorial
            loc = calc.ToLower().IndexOf("!".ToLower());
            // Factorial is written !(n). The name is the single character !, and the arguments
            // start at the first "(" after it.
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula Factorial missing ): " + calc);
                }
                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                if (values.Length != 1)
                {
                    throw new System.Exception("Bad Formula Factorial does not have 1 values " + calc);
                }

                if (values[0].Trim() == "")
                {
                    throw new System.Exception("Bad Formula Factorial missing parameter: " + calc);
                }

                if (!IsNumeric(values[0]))
                {
                    //recursive call to calculate
                    values[0] = Calculate(values[0]).ToString();
                    if (!IsNumeric(values[0]))
                    {
                        throw new System.Exception("Bad Formula Factorial 1st Param not valid: " + calc);
                    }
                }

                // Convert.ToInt64 parses the text as an integer, so an argument with a fractional
                // part, even 5.0, throws FormatException. !(5) gives 120.
                strPartialResult = Factorial(Convert.ToInt64(values[0])).ToString();
                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = calc.ToLower().IndexOf("!".ToLower());
            }

            //process rounding
            loc = IndexOfOwn(calc, "ROUND");
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula ROUND missing ): " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');
                // With one argument, the value is rounded to 2 places, and that argument must
                // already be a number because it is not evaluated. With two arguments, the second
                // may be an expression. Both forms go through RoundData and follow RoundingRule,
                // so ROUND(2.345) gives 2.34 under ToEven.
                if (values.Length == 1)
                {
                    if (!IsNumeric(values[0]))
                    {
                        throw new System.Exception("Bad Formula ROUND 1st Param not valid: " + calc);
                    }

                    strPartialResult = RoundData(Convert.ToDecimal(values[0]), 2).ToString();
                }
                else
                {
                    if (values.Length != 2)
                    {
                        throw new System.Exception("Bad Formula ROUND does not have 2 values: " + calc);
                    }

                    if (!IsNumeric(values[0]))
                    {
                        throw new System.Exception("Bad Formula ROUND 1st Param not valid: " + calc);
                    }

                    if (!IsNumeric(values[1]))
                    {
                        //recursive call to calculate
                        values[1] = Calculate(values[1]).ToString();
                        if (!IsNumeric(values[1]))
                        {
                            throw new System.Exception("Bad Formula ROUND 2nd Param not valid: " + calc);
                        }
                    }

                    // Convert.ToInt32 parses the places as an integer. System.Math.Round accepts
                    // only 0 to 28 places for decimals and throws ArgumentOutOfRangeException
                    // outside that range.
                    strPartialResult = RoundData(Convert.ToDecimal(values[0]), Convert.ToInt32(values[1])).ToString();
                }

                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }
                }
                loc = IndexOfOwn(calc, "ROUND");
            }

            //process .net make function calls
            string findToken = "Math.";
            // The constant replacement is case-sensitive and runs before the function search.
            // Math.PI and Math.EE therefore become numbers and no longer start a call.
            calc = calc.Replace(findToken + "PI", System.Math.PI.ToString());
            calc = calc.Replace(findToken + "EE", System.Math.E.ToString());
            // The prefix is found case-insensitively, but GetMethod below matches the function
            // name case-sensitively, so the name must be spelled as in System.Math, for example
            // Sqrt.
            loc = calc.ToLower().IndexOf(findToken.ToLower());
            while (loc > -1)
            {
                locClose = -1;
                strParams = "";
                openParen = -1;
                strPartialResult = "";

                openParen = calc.IndexOf("(", loc);
                if (openParen > -1)
                {
                    locClose = calc.IndexOf(")", openParen);
                }
                if (locClose == -1)
                {
                    throw new System.Exception("Bad Formula System.Math missing ): " + calc);
                }


                string mathFunction = "";
                try
                {
                    // The function name is the text between "Math." and the first "(" after it, so
                    // it is Sqrt in Math.Sqrt(16).
                    if ((loc + findToken.Length) < openParen)
                    {
                        mathFunction = calc.Substring(loc + findToken.Length, openParen - (loc + findToken.Length));
                    }
                }
                catch(Exception ex)
                {
                    throw new System.Exception("Bad Formula System.Math could not read function name: " + calc, ex);
                }

                if (mathFunction.Trim() == "")
                {
                    throw new System.Exception("Bad Formula System.Math could not find function name: " + calc);
                }

                strParams = calc.Substring(openParen + 1, locClose - openParen - 1);
                string[] values = strParams.Split(',');

                Type[] argTypes = new Type[values.Length];
                object[] passParams = new object[values.Length];
                // Every argument becomes a decimal, and a nested Calculate evaluates any argument
                // that is not a plain number.
                for (int c = 0; c < values.Length; c++)
                {
                    if (!IsNumeric(values[c]))
                    {
                        //recursive call to calculate
                        values[c] = Calculate(values[c]).ToString();
                        if (!IsNumeric(values[c]))
                        {
                            throw new System.Exception("Bad Formula System.Math 1st Param not valid: " + calc);
                        }
                    }

                    argTypes[c] = Type.GetType("System.Decimal");
                    passParams[c] = Convert.ToDecimal(values[c]);
                }

                Type math = Type.GetType("System.Math");
                // The first lookup asks for an overload where every parameter is decimal. When
                // System.Math has none, as for Sqrt or Pow, all arguments are converted to double
                // and the lookup repeats. Math.Abs(-3) uses the decimal overload, and
                // Math.Sqrt(16) uses the double one and gives 4. Math.Round(2.5) reaches the
                // decimal overload directly, so it rounds to even and ignores RoundingRule.
                MethodInfo methodInfo = math.GetMethod(mathFunction, argTypes);
                if (methodInfo == null)
                {
                    for (int c = 0; c < argTypes.Length; c++)
                    { 
                        argTypes[c] = Type.GetType("System.Double");
                        passParams[c] = Convert.ToDouble(passParams[c]);
                    }
                    methodInfo = math.GetMethod(mathFunction, argTypes);
                }

                // The System.Math methods are static, so Invoke ignores the target object.
                object result = methodInfo.Invoke(math, passParams);
                strPartialResult = result.ToString();
                // A NaN result, as from Math.Sqrt(-1), is written as 0.
                if (strPartialResult.Trim() == "NaN")
                {
                    strPartialResult = "0";
                }

                if (loc == 0)
                {
                    calc = strPartialResult + calc.Substring(locClose + 1);
                }
                else
                {
                    if (locClose == calc.Length - 1)
                    {
                        calc = calc.Substring(0, loc) + strPartialResult; ;
                    }
                    else
                    {
                        calc = calc.Substring(0, loc) + strPartialResult + calc.Substring(locClose + 1);
                    }

                }
                loc = calc.ToLower().IndexOf(findToken.ToLower());
            }

            // The returned text still holds spaces; Calculate removes them next.
            return calc;
        }

        /// <summary>
        /// Computes the recursive product n*(n-1)*…*1. Any n of 1 or less, negatives included,
        /// gives 1.
        /// </summary>
        public static long Factorial(long number)
        {
            if (number <= 1)
            {
                return 1;
            }
            return number * Factorial(number - 1);
        }

        /// <summary>
        /// Counts months from dueDate to payDate using year and month numbers, plus one when
        /// dueDate is not the last day of its month. A due date on the 15th with a pay date two
        /// months later gives 2+1=3. A due date on the last day of a month with a pay date two
        /// months later gives 2.
        /// </summary>
        public static int CalendarMonthDiff(DateTime payDate, DateTime dueDate)
        {
            var months = 0;
            months += (payDate.Year - dueDate.Year) * 12;
            months += (payDate.Month - dueDate.Month);
            
            // This is true unless dueDate is the last day of its month, because only then does the
            // next day fall in another month.
            if(dueDate.Month == dueDate.AddDays(1).Month)
            {
                months++;
            }

            return months;

           
        }

        /// <summary>
        /// Counts months from year and month numbers only and ignores the days, so payDate earlier
        /// than dueDate gives a negative count.
        /// </summary>
        public static int MonthDiff(DateTime payDate, DateTime dueDate)
        {
            // This guards direct callers; formulas reach this method only after their own MinValue
            // check.
            if(payDate == DateTime.MinValue || dueDate == DateTime.MinValue)
            {
                return 0;
            }
            var months = 0;
            months += (payDate.Year - dueDate.Year) * 12;
            months += (payDate.Month - dueDate.Month);
            return months;
        }

        /// <summary>
        /// Parses with decimal.TryParse in the current culture, which accepts surrounding spaces
        /// and a leading sign.
        /// </summary>
        private static bool IsNumeric(string data)
        {
            decimal result = 0;
            return decimal.TryParse(data, out result);
        }

        /// <summary>
        /// First index of name, case-insensitive, that is not directly preceded by "Math.", or -1.
        /// Such a call is left to the "Math." pass.
        /// </summary>
        private static int IndexOfOwn(string calc, string name)
        {
            // Example: in Math.Max(1,2)+Max(3,4), the first match at 5 is preceded by Math., so
            // the search resumes at 6 and returns 14.
            int loc = calc.IndexOf(name, StringComparison.CurrentCultureIgnoreCase);
            while (loc >= 5 && string.Compare(calc, loc - 5, "Math.", 0, 5, StringComparison.CurrentCultureIgnoreCase) == 0)
                loc = calc.IndexOf(name, loc + 1, StringComparison.CurrentCultureIgnoreCase);
            return loc;
        }

        /// <summary>
        /// Parses with DateTime.TryParse in the current culture.
        /// </summary>
        static bool IsDate(string date)
        {
            DateTime dt;
            return DateTime.TryParse(date, out dt);
        }

        /// <summary>
        /// Replaces each {name} with the text from GetVariable, always working on the first "{" and
        /// first "}" in the current string. With a=2 and b=3, {a}+{b} becomes 2+3. Error messages
        /// quote the formula as it came in, not the partly replaced text.
        /// </summary>
        private string ReplaceVariables(string data)
        {
            string calc = data;

            string varName = "";
            string varValue = "";

            int openPos = 0;
            int closePos = 0;

            openPos = calc.IndexOf("{");
            closePos = calc.IndexOf("}");
            while (openPos > -1 && closePos > -1)
            {
                // A "}" that comes before the first "{" is rejected, as in }x{.
                if (openPos >= closePos + 1)
                {
                    throw new Exception("Bad Formula } found before {: " + data);
                }
                if (openPos == closePos + 1)
                {
                    throw new Exception("Bad Formula missing variable: " + data);
                }

                // The name is the text strictly between the braces, spaces included; GetVariable
                // trims it.
                varName = calc.Substring(openPos + 1, (closePos - 1) - (openPos + 1) + 1);
                // A nested Calculate computes formula variables here, so their own {names} are
                // resolved before the value is spliced in.
                varValue = GetVariable(varName);
                if (openPos == 0)
                {
                    calc = varValue + calc.Substring(closePos + 1);
                }
                else
                {
                    if (closePos == calc.Length - 1)
                    {
                        calc = calc.Substring(0, openPos) + varValue;
                    }
                    else
                    {
                        calc = calc.Substring(0, openPos) + varValue + calc.Substring(closePos + 1);
                    }
                }

                openPos = calc.IndexOf("{");
                closePos = calc.IndexOf("}");
            }

            // A brace of one kind left over has no partner, so the formula is rejected.
            if (openPos > -1)
            {
                throw new Exception("Bad Formula found unmatched {: " + data);
            }
            if (closePos > -1)
            {
                throw new Exception("Bad Formula found unmatched }: " + data);
            }

            return calc;
        }

        /// <summary>
        /// Returns the text for the first variable in list order whose trimmed name matches
        /// case-insensitively. A non-blank FormulaFunction takes precedence over the stored values
        /// and is evaluated with Calculate. Otherwise a date variable gives its date part as text,
        /// and any other variable gives BaseValue.
        /// </summary>
        public string GetVariable(string varName)
        {
            foreach (IFeeDetail detail in Variables)
            {
                if (detail.VariableName.Trim().ToLower() == varName.Trim().ToLower())
                {
                    // A null FormulaFunction counts as blank.
                    if ((detail.FormulaFunction ?? "").Trim() != "")
                    {
                        // Disburse is passed as roundResult, so the formula's result is rounded to
                        // DefaultRoundingDecimalPlaces when it is set.
                        return Calculate(detail.FormulaFunction, detail.Disburse).ToString();
                    }
                    
                    if(detail.VariableType == FeeVariableType.DateVariable)
                    {
                        // Only the date part is kept, and DateTime.ToString writes it with a
                        // midnight time that the date functions parse back.
                        return detail.DateVariable.Date.ToString();
                    }
                    else
                    {
                        return detail.BaseValue.ToString();
                    }
                }
            }
            // This is reached when no name matches, including when the list is empty.
            throw new Exception("Bad Formula variable not found: " + varName);
        }

        /// <summary>
        /// Picks the first variable in list order with a matching name whose MinAmount to MaxAmount
        /// range, both ends inclusive, contains amount. Rows that share a name form tiers: with
        /// ranges 0 to 100 and 101 to 500, an amount of 250 picks the second row. A formula row is
        /// evaluated with Calculate, rounding when Disburse is set.
        /// </summary>
        private decimal GetStratified(string varName, decimal amount)
        {
            foreach (IFeeDetail detail in Variables)
            {
                // The name comparison is trimmed and case-insensitive, like GetVariable's. An
                // amount on a boundary shared by two rows goes to the earlier row in the list.
                if (detail.VariableName.Trim().ToLower() == varName.Trim().ToLower() && detail.MinAmount <= amount && amount <= detail.MaxAmount)
                {
                    if ((detail.FormulaFunction ?? "").Trim() != "")
                    {
                        return Calculate(detail.FormulaFunction, detail.Disburse);
                    }
                    else
                    {
                        return detail.BaseValue;
                    }
                }
            }
            // No matching row yields 0 instead of an error.
            return 0;
        }



        /// <summary>
        /// GetVariable and GetStratified search this list in order. The constructor starts it
        /// empty, and the setter can replace it with another list.
        /// </summary>
        public List<IFeeDetail> Variables { get; set; }






        /// <summary>
        /// Decides how RoundData treats a value that lies exactly halfway between two results.
        /// </summary>
        public enum RoundingTieBreakingRule
        {
            ToEven,
            AwayFromZero
        }

        /// <summary>
        /// Rounds with the shared RoundingRule. At 2 places, 2.345 gives 2.34 under ToEven and 2.35
        /// under AwayFromZero.
        /// </summary>
        public static decimal RoundData(decimal value, int decimalPlaces = 2)
        {
            // Any value outside the two named members falls back to ToEven.
            switch (RoundingRule)
            {
                case RoundingTieBreakingRule.ToEven:
                    return System.Math.Round(value, decimalPlaces, MidpointRounding.ToEven);
                case RoundingTieBreakingRule.AwayFromZero:
                    return System.Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
                default:
                    return System.Math.Round(value, decimalPlaces, MidpointRounding.ToEven);
            }
        }

        /// <summary>
        /// This field is static, so the rule applies to all instances. Its default is ToEven, the
        /// enum's first member.
        /// </summary>
        private static RoundingTieBreakingRule _roundingRule;

        /// <summary>
        /// Calculate uses this value when roundResult is true. It is static, and every constructor
        /// call resets it to 2.
        /// </summary>
        public static int DefaultRoundingDecimalPlaces { set; get; }

        public static RoundingTieBreakingRule RoundingRule
        {
            get
            {
                return _roundingRule;
            }
            set
            {
                _roundingRule = value;
            }
        }

    }
}
