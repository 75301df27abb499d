/*
 * Parses a text filter such as "< 10 OR > 90" into a list of comparison and AND/OR steps, then
 * tests numbers against that list. checkSyntax must run first: it parses the stored string into
 * m_parsed, and match only reads that list. The parser is a small state machine that expects an
 * operator, then a number, then a connective; at the first bad token it shows an error dialog and
 * stops. Matching walks the list left to right with no operator precedence.
 */
namespace RMS
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class Filter
    {
        /// <summary>
        /// Comparison operators carry a number in ACTION.val; AND and OR only switch how later
        /// comparisons are combined in match.
        /// </summary>
        private enum OP
        {
            GT,
            GTEQ,
            LT,
            LTEQ,
            EQ,
            NEQ,
            AND,
            OR
        }

        /// <summary>
        /// Used both as the parser's next-token expectation and as the category that ACTION.setOP
        /// returns: EXPECT_EQ for a comparison operator, EXPECT_BOOL for AND/OR, UNKNOWN otherwise.
        /// </summary>
        private enum PARSEFILTSTATE
        {
            UNKNOWN,
            EXPECT_EQ,
            EXPECT_NUM,
            EXPECT_BOOL
        }

        private string m_filter;

        /// <summary>
        /// Parsed steps in input order; the first entry, if any, is always a comparison, because
        /// parsing starts in EXPECT_EQ.
        /// </summary>
        private List<ACTION> m_parsed;

        public Filter(string filterString)
        {
            this.m_parsed = new List<ACTION>();
            this.m_filter = filterString;
        }

        /// <summary>
        /// Clears earlier steps so that repeated calls do not append; after a syntax error it
        /// returns false and keeps the steps parsed before the bad token.
        /// </summary>
        public bool checkSyntax()
        {
            this.m_parsed.Clear();
            return this.parseFilter();
        }

        /// <summary>
        /// Each comparison is ANDed into the running result, or ORed after an OR step. Example
        /// "&lt; 2 OR &gt; 8 AND &lt;&gt; 9" with val 9: true AND (9&lt;2) gives false, then OR
        /// (9&gt;8) gives true, then AND (9&lt;&gt;9) gives false. With an empty list every value
        /// matches.
        /// </summary>
        public bool match(double val)
        {
            // flag is the running result; flag2 is true while comparisons are ANDed and false from
            // an OR step until the next AND.
            bool flag = true;
            bool flag2 = true;
            for (int i = 0; i < this.m_parsed.Count; i++)
            {
                ACTION action = this.m_parsed[i];
                switch (action.op)
                {
                    case OP.GT:
                        if (flag2)
                        {
                            flag &= val > action.val;
                            break;
                        }
                        flag |= val > action.val;
                        break;

                    case OP.GTEQ:
                        if (flag2)
                        {
                            flag &= val >= action.val;
                            break;
                        }
                        flag |= val >= action.val;
                        break;

                    case OP.LT:
                        if (flag2)
                        {
                            flag &= val < action.val;
                            break;
                        }
                        flag |= val < action.val;
                        break;

                    case OP.LTEQ:
                        if (flag2)
                        {
                            flag &= val <= action.val;
                            break;
                        }
                        flag |= val <= action.val;
                        break;

                    case OP.EQ:
                        if (flag2)
                        {
                            flag &= val == action.val;
                            break;
                        }
                        flag |= val == action.val;
                        break;

                    case OP.NEQ:
                        if (flag2)
                        {
                            flag &= val != action.val;
                            break;
                        }
                        flag |= val != action.val;
                        break;

                    case OP.AND:
                        flag2 = true;
                        break;

                    case OP.OR:
                        flag2 = false;
                        break;
                }
            }
            return flag;
        }

        /// <summary>
        /// A null or empty filter returns true with no steps, so it matches everything.
        /// </summary>
        private bool parseFilter()
        {
            if (this.m_filter != null && this.m_filter.Length != 0)
            {
                string str = this.m_filter.ToUpper();
                char[] separator = new char[] { ' ' };
                // Two-character operators are hidden behind placeholders so the single-character
                // padding cannot split them, and are restored with a trailing space; AND/OR get
                // spaces on both sides. Example "<10 and >=2" becomes "< 10  AND  >= 2", which
                // splits into "<", "10", "", "AND", "", ">=", "2".
                string[] strArray = str.Replace("<=", "@@").Replace(">=", "##").Replace("<>", "¤¤").Replace("<", "< ").Replace(">", "> ").Replace("=", "= ").Replace("@@", "<= ").Replace("##", ">= ").Replace("¤¤", "<> ").Replace("AND", " AND ").Replace("OR", " OR ").Split(separator);
                PARSEFILTSTATE expected = PARSEFILTSTATE.EXPECT_EQ;
                ACTION action = new ACTION();
                for (int i = 0; i < strArray.Length; i++)
                {
                    double num2;
                    string token = strArray[i];
                    // The doubled spaces from padding produce empty tokens, which are skipped
                    // without changing state.
                    if (token == "")
                    {
                        continue;
                    }
                    switch (expected)
                    {
                        case PARSEFILTSTATE.EXPECT_EQ:
                            // The operator waits in the pending action and is added to the list
                            // only once its number parses.
                            if (action.setOP(token) == PARSEFILTSTATE.EXPECT_EQ)
                            {
                                expected = PARSEFILTSTATE.EXPECT_NUM;
                            }
                            else
                            {
                                this.parseErr(strArray, i, expected);
                                return false;
                            }
                            break;

                        case PARSEFILTSTATE.EXPECT_NUM:
                            // double.TryParse uses the current culture, so the decimal separator
                            // follows the user's settings.
                            if (!double.TryParse(token, out num2))
                            {
                                this.parseErr(strArray, i, expected);
                                return false;
                            }
                            action.val = num2;
                            this.m_parsed.Add(action);
                            action = new ACTION();
                            expected = PARSEFILTSTATE.EXPECT_BOOL;
                            break;

                        case PARSEFILTSTATE.EXPECT_BOOL:
                            if (action.setOP(token) != PARSEFILTSTATE.EXPECT_BOOL)
                            {
                                this.parseErr(strArray, i, expected);
                                return false;
                            }
                            // AND or OR becomes its own entry with no value.
                            this.m_parsed.Add(action);
                            action = new ACTION();
                            expected = PARSEFILTSTATE.EXPECT_EQ;
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Lists the tokens with "***" placed directly before the offending one, then a hint for
        /// what was expected. Example: tokens "&lt;", "X" with errPos 1 give "&lt; ***X ". Empty
        /// tokens are included, so extra spaces can appear.
        /// </summary>
        private void parseErr(string[] tokens, int errPos, PARSEFILTSTATE expected)
        {
            string text = RMS.Properties.Resources.IDS_FILT_ERR_NEARPOS + "\n\n";
            int num = 0;
            while (num < errPos)
            {
                text = text + tokens[num] + " ";
                num++;
            }
            text = text + "***";
            while (num < tokens.Length)
            {
                text = text + tokens[num] + " ";
                num++;
            }
            text = text + "\n\n" + this.expectedTokenMsg(expected);
            MessageBox.Show(text, RMS.Properties.Resources.IDS_FILT_ERRHEAD, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// "???" covers UNKNOWN, a state the parser never holds as its expectation.
        /// </summary>
        private string expectedTokenMsg(PARSEFILTSTATE expected)
        {
            switch (expected)
            {
                case PARSEFILTSTATE.EXPECT_EQ:
                    return RMS.Properties.Resources.IDS_FILT_EXP_EQ;

                case PARSEFILTSTATE.EXPECT_NUM:
                    return RMS.Properties.Resources.IDS_FILT_EXP_NUM;

                case PARSEFILTSTATE.EXPECT_BOOL:
                    return RMS.Properties.Resources.IDS_FILT_EXP_BOOL;
            }
            return "???";
        }

        /// <summary>
        /// One parsed step: op is always set, and val is used only by comparison operators.
        /// </summary>
        private class ACTION
        {
            public Filter.OP op;
            public double val;

            /// <summary>
            /// Sets op and reports the token's category so that the parser can check it against its
            /// expectation; an unrecognized token leaves op unchanged and returns UNKNOWN.
            /// </summary>
            public Filter.PARSEFILTSTATE setOP(string token)
            {
                switch (token.ToUpper())
                {
                    case "<":
                        this.op = Filter.OP.LT;
                        return Filter.PARSEFILTSTATE.EXPECT_EQ;

                    case "<=":
                        this.op = Filter.OP.LTEQ;
                        return Filter.PARSEFILTSTATE.EXPECT_EQ;

                    case ">":
                        this.op = Filter.OP.GT;
                        return Filter.PARSEFILTSTATE.EXPECT_EQ;

                    case ">=":
                        this.op = Filter.OP.GTEQ;
                        return Filter.PARSEFILTSTATE.EXPECT_EQ;

                    case "=":
                        this.op = Filter.OP.EQ;
                        return Filter.PARSEFILTSTATE.EXPECT_EQ;

                    case "<>":
                        this.op = Filter.OP.NEQ;
                        return Filter.PARSEFILTSTATE.EXPECT_EQ;

                    case "AND":
                        this.op = Filter.OP.AND;
                        return Filter.PARSEFILTSTATE.EXPECT_BOOL;

                    case "OR":
                        this.op = Filter.OP.OR;
                        return Filter.PARSEFILTSTATE.EXPECT_BOOL;
                }
                return Filter.PARSEFILTSTATE.UNKNOWN;
            }
        }
    }
}
