/*
 * Evaluates arithmetic expressions written as text in three stages. Tokenize splits the string
 * into operand and operator tokens, Infix2Postfix reorders them into postfix order using an
 * operator stack, and EvalPostfix computes the result with a value stack. An operand resolves to a
 * numeric literal, to an "@"-prefixed id passed to the variableLookup delegate, or to a name in
 * the static htVariables table. Set variableLookup before Tokenize runs, because each token copies
 * the delegate present when the token is created. The errors the code checks for raise
 * InvalidPolishException with messages from the project resources.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace RMS
{
    public class Polisher
    {
        /// <summary>
        /// Invalid marks text that matches no entry in the operator table; the tokenizer relies on
        /// it to keep growing an operand.
        /// </summary>
        public enum TokenType { Operand, LeftParen, RightParen, Unary, Binary, Invalid };

        public delegate double binary(double l, double r);
        public delegate double unary(double u);
        public delegate double variable(int id);
        /// <summary>
        /// Returns the value of a numbered variable; tokens receive it when they are built and call
        /// it for operands written as "@" followed by an integer.
        /// </summary>
        public variable variableLookup;

        /// <summary>
        /// Placeholder delegate for parentheses and operands, which are built with it because every
        /// Token constructor takes a delegate.
        /// </summary>
        public static double invalid(double l, double r) { return 42; }
        public static double add(double l, double r) { return l + r; }
        public static double sub(double l, double r) { return l - r; }
        public static double mul(double l, double r) { return l * r; }
        public static double div(double l, double r) { return l / r; }
        public static double sin(double u) { return Math.Sin(u); }
        /// <summary>
        /// Applied to a minus that Tokenize recognizes as a sign rather than a subtraction.
        /// </summary>
        private static double neg(double u) { return -u; }
        /// <summary>
        /// Shared by all instances; each new Polisher replaces it with a fresh table holding only
        /// pi and e, so names added earlier are dropped.
        /// </summary>
        public static Hashtable htVariables = new Hashtable();

        public Polisher()
        {
            //  Initialize hash table with pre-defined variables
            htVariables = new Hashtable();
            htVariables.Add("pi", 3.14159265358979);
            htVariables.Add("e", 2.71828182845904);
        }

        /// <summary>
        /// Registers a name with no value; Hashtable.Add throws if the name is already present,
        /// including pi and e.
        /// </summary>
        public void addTagVariable(string name)
        {
            htVariables.Add(name, null);
        }

        /// <summary>
        /// One lexical unit: its text, kind and precedence, plus the delegate used to evaluate it.
        /// </summary>
        public class Token
        {
            public string token;
            public TokenType type;
            public int priority;

            binary fb;
            unary fu;
            variable m_variableLookup;


            /// <summary>
            /// Used for binary operators, parentheses and operands alike; the type argument, not
            /// the constructor chosen, decides which Eval overload accepts the token.
            /// </summary>
            public Token(string token, TokenType type, int priority, binary fb, variable variableLookup)
            {
                this.token = token;
                this.type = type;
                this.priority = priority;
                this.fb = fb;
                this.m_variableLookup = variableLookup;
            }

            public Token(string token, TokenType type, int priority, unary fu, variable variableLookup)
            {
                this.token = token;
                this.type = type;
                this.priority = priority;
                this.fu = fu;
                this.m_variableLookup = variableLookup;
            }

            /// <summary>
            /// The type guard keeps unary and operand tokens from reaching the binary delegate.
            /// </summary>
            public double Eval(double l, double r)
            {
                if (type != TokenType.Binary)
                    throw new InvalidPolishException(Properties.Resources.IDS_ERR_POLISH_BINARYOP);
                return fb(l, r);
            }

            public double Eval(double u)
            {
                if (type != TokenType.Unary)
                    throw new InvalidPolishException(Properties.Resources.IDS_ERR_POLISH_UNARYOP);
                return fu(u);
            }

            public double Eval()
            {
                if (type != TokenType.Operand)
                    throw new InvalidPolishException(Properties.Resources.IDS_ERR_POLISH_OPERAND);
                double res = 0;
                // double.TryParse without a format provider uses the current culture's number
                // format.
                if (double.TryParse(token, out res))
                    return res;

                //  Check for variable id
                if (token[0] == '@' && this.m_variableLookup != null)
                {
                    return this.m_variableLookup(int.Parse(token.Substring(1)));
                }

                //  Return variable value from hash table
                if (htVariables.Contains(token))
                    return (double)htVariables[token];

                // Reached when the text is not a number, not a usable id and not a known name.
                throw new InvalidPolishException(string.Format(Properties.Resources.IDS_ERR_POLISH_VAR, token));
            }

            /// <summary>
            /// Returns the raw text, which AnalyzeToken compares against the input.
            /// </summary>
            public override string ToString()
            {
                return token;
            }
        };

        /// <summary>
        /// Operator table for the tokenizer. A higher priority binds tighter: ^ and abs are at the
        /// top, and parentheses are at 0.
        /// </summary>
        public class Tokens
        {
            /// <summary>
            /// Infix2Postfix groups operators at this level from the right, and Tokenize creates
            /// the unary minus at this level.
            /// </summary>
            public const int MaxPriority = 6;
            public List<Token> TokenList;
            variable m_variableLookup;


            public Tokens(variable variableLookup)
            {
                this.m_variableLookup = variableLookup;

                TokenList = new List<Token>();
                TokenList.Add(new Token("^", TokenType.Binary, 6, new binary(Math.Pow), variableLookup));
                TokenList.Add(new Token("*", TokenType.Binary, 5, new binary(mul), variableLookup));
                TokenList.Add(new Token("/", TokenType.Binary, 5, new binary(div), variableLookup));
                TokenList.Add(new Token("+", TokenType.Binary, 4, new binary(add), variableLookup));
                TokenList.Add(new Token("-", TokenType.Binary, 4, new binary(sub), variableLookup));
                TokenList.Add(new Token("abs", TokenType.Unary, 6, new unary(Math.Abs), variableLookup));
                TokenList.Add(new Token("(", TokenType.LeftParen, 0, new binary(invalid), variableLookup));
                TokenList.Add(new Token(")", TokenType.RightParen, 0, new binary(invalid), variableLookup));
            }

            /// <summary>
            /// Searches linearly for an exact text match; unmatched text comes back as a fresh
            /// Invalid token, so callers test the type instead of checking for null.
            /// </summary>
            public Token AnalyzeToken(string sTok)
            {
                foreach (Token tok in TokenList)
                {
                    if (tok.ToString() == sTok)
                        return tok;
                }

                return new Token(sTok, TokenType.Invalid, 0, new binary(invalid), this.m_variableLookup);
            }
        }

        /// <summary>
        /// Scans left to right with a window that starts at p and has length qtLen. A matching
        /// operator is emitted at once. Otherwise characters collect in sTok until the window
        /// reaches the end or the next single character is an operator. The whole window is matched
        /// on every step, so a spelled-out operator wins: for "abs(x)", the windows "a" and "ab"
        /// fail, "abs" matches, and the partial text is discarded. For example, "3 + 4" gives 3, +,
        /// 4.
        /// </summary>
        public List<Token> Tokenize(string expr)
        {
            List<Token> lTok = new List<Token>();
            Tokens tokens = new Tokens(this.variableLookup);

            int p = 0;
            int qtLen = 1;
            string sTok = "";

            while (p < expr.Length)
            {
                //  Skip white spaces
                if (expr.Substring(p, 1) == " ")
                {
                    p++;
                }
                else
                {
                    // The window is classified first. A "-" then becomes a sign if it starts the
                    // list or follows "(", a binary operator or a unary operator, so in "2*-3" the
                    // minus becomes a top-priority unary negation.
                    Token tok = tokens.AnalyzeToken(expr.Substring(p, qtLen));

                    //  If token is a valid token thant add it to the list
                    //  of tokens
                    if (tok.type != TokenType.Invalid)
                    {
                        //  A minus with no left operand is a negation
                        if (tok.token == "-" && (lTok.Count == 0 ||
                            lTok[lTok.Count - 1].type == TokenType.LeftParen ||
                            lTok[lTok.Count - 1].type == TokenType.Binary ||
                            lTok[lTok.Count - 1].type == TokenType.Unary))
                            tok = new Token("-", TokenType.Unary, Tokens.MaxPriority, new unary(neg), this.variableLookup);
                        lTok.Add(tok);
                        p += qtLen;
                        qtLen = 1;
                        sTok = "";
                    }
                    else
                    {
                        // Appends only the newest character of the window, since the earlier ones
                        // are already in sTok.
                        sTok += expr.Substring(p + qtLen - 1, 1);

                        //  If we reach the end of the string we must add the token
                        //  del we have found the next valid token
                        if (p + qtLen == expr.Length ||
                            tokens.AnalyzeToken(expr.Substring(p + qtLen, 1)).type != TokenType.Invalid)
                        {

                            // The operand ends at the end of the string or just before an
                            // operator, so "12+" yields "12" without needing a separator.
                            lTok.Add(new Token(sTok.Trim(), TokenType.Operand, 0, new binary(invalid), this.variableLookup));
                            sTok = "";
                            p += qtLen;
                            qtLen = 1;

                        }
                        else
                            qtLen++;
                    }
                }
            }
            return lTok;
        }

        /// <summary>
        /// Operands go straight to the output, while operators wait on a stack until an operator of
        /// equal or lower priority arrives. For example, "1-2-3" pops the first "-" when the second
        /// arrives, giving 1 2 - 3 -, but "2^3^2" keeps both "^" on the stack, giving 2 3 2 ^ ^.
        /// </summary>
        public List<Token> Infix2Postfix(string infix)
        {
            Stack<Token> op = new Stack<Token>();
            List<Token> postfix = Tokenize(infix);
            List<Token> outQueue = new List<Token>();
            Token pop;
            bool bInserted = false;
            // Tracks open parentheses minus closed ones; it is checked only after every token has
            // been processed.
            int parenCount = 0;

            //  Convert each token
            foreach (Token tok in postfix)
            {
                switch (tok.type)
                {
                    case TokenType.Operand:
                        outQueue.Add(tok);
                        break;
                    case TokenType.LeftParen:
                        op.Push(tok);
                        parenCount++;
                        break;
                    case TokenType.RightParen:
                        parenCount--;
                        // Moves operators to the output until the matching "(" turns up; that "("
                        // is dropped, and the ")" itself is never stored.
                        while ((pop = op.Pop()).type != TokenType.LeftParen)
                            outQueue.Add(pop);
                        break;
                    case TokenType.Binary:
                        // Pops stacked operators to the output until the stack is empty, a "(" is
                        // on top, the top operator binds less tightly, or both operators are at
                        // MaxPriority.
                        do
                        {
                            if (op.Count == 0)
                                bInserted = true;
                            else
                            {
                                if (op.Peek().type == TokenType.LeftParen)
                                    bInserted = true;
                                else
                                {
                                    if (op.Peek().priority < tok.priority)
                                        bInserted = true;
                                    else
                                    {
                                        // Equal top-level priorities stop the popping, which makes
                                        // ^, abs and unary minus group from the right.
                                        if (op.Peek().priority == tok.priority && tok.priority == Tokens.MaxPriority)
                                            bInserted = true;
                                        else
                                        {
                                            bInserted = false;
                                            outQueue.Add(op.Pop());
                                        }
                                    }
                                }
                            }
                        } while (!bInserted);
                        op.Push(tok);
                        break;
                    case TokenType.Unary:
                        // Uses the same popping rule as binary operators; the unary token is then
                        // pushed and reaches the output after its operand.
                        do
                        {
                            if (op.Count == 0)
                                bInserted = true;
                            else
                            {
                                if (op.Peek().type == TokenType.LeftParen)
                                    bInserted = true;
                                else
                                {
                                    if (op.Peek().priority < tok.priority)
                                        bInserted = true;
                                    else
                                    {
                                        if (op.Peek().priority == tok.priority && tok.priority == Tokens.MaxPriority)
                                            bInserted = true;
                                        else
                                        {
                                            bInserted = false;
                                            outQueue.Add(op.Pop());
                                        }
                                    }
                                }
                            }
                        } while (!bInserted);
                        op.Push(tok);
                        break;
                }
            }

            //  Add remaining tokens from the stack
            while (op.Count > 0)
                outQueue.Add(op.Pop());

            //  Check for parenthesis balance
            if (parenCount != 0)
                throw new InvalidPolishException(Properties.Resources.IDS_EXP_PARENIMBAL);

            return outQueue;
        }

        /// <summary>
        /// Operands push their value, operators pop their arguments and push the result, and the
        /// top value at the end is returned. For example, 1 2 - 3 - pushes 1 and 2, reduces them to
        /// -1, pushes 3, and reduces to -4.
        /// </summary>
        public double EvalPostfix(List<Token> tok)
        {
            Stack<double> stack = new Stack<double>();
            double l = 0, r = 0, u = 0;

            foreach (Token tk in tok)
            {
                //  Depending on current token type we will push a double or
                //  evaluate an epression
                switch (tk.type)
                {
                    case TokenType.Operand:
                        stack.Push(tk.Eval());
                        break;
                    case TokenType.Binary:
                        //  If we are trying to evaluate a -42 then we must
                        //  make a exception
                        if (stack.Count == 1 && tk.token == "-")
                        {
                            // With only one value on the stack, "-" negates it instead of
                            // subtracting, so the list 5 - yields -5; a lone "+" in the same state
                            // leaves the value unchanged.
                            stack.Push(-stack.Pop());
                        }// Pass over (+42) evaluation
                        else if (stack.Count == 1 && tk.token == "+")
                        {  }
                        else
                        {
                            // r is popped before l because the right operand was pushed last.
                            r = stack.Pop();
                            l = stack.Pop();
                            stack.Push(tk.Eval(l, r));
                        }
                        break;
                    case TokenType.Unary:
                        u = stack.Pop();
                        stack.Push(tk.Eval(u));
                        break;
                    // Parenthesis or Invalid tokens in the list end evaluation with an error.
                    default:
                        throw new InvalidPolishException(Properties.Resources.IDS_ERR_POLISH_TOKEN);
                }
            }
            // Only the top value is returned; any values below it are ignored.
            return stack.Pop();
        }
    }

    /// <summary>
    /// Carries the messages of the expression errors raised above.
    /// </summary>
    public class InvalidPolishException : Exception
    {
        public InvalidPolishException(string text)
            : base(text)
        {
        }
    }

    /// <summary>
    /// Carries no message or data.
    /// </summary>
    public class progressAbortException : Exception
    {
        public progressAbortException()
        { }
    }

    /// <summary>
    /// Wraps a raw window handle so it can be passed where Windows Forms expects an IWin32Window,
    /// such as the owner of a dialog.
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr m_hwnd;
        public WindowWrapper(IntPtr handle)
        {
            m_hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return m_hwnd; }
        }
    }
}
