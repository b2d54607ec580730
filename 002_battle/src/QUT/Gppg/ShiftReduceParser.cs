using System.Collections.Generic;
using System.Globalization;

namespace QUT.Gppg
{
    /// <summary>
    /// Table-driven LALR(1) shift-reduce engine for the parsers that the Gardens Point Parser
    /// Generator writes: the generated subclass hands over its states, rules and non-terminal names
    /// in Initialize and runs its semantic actions in DoAction. A syntax error is reported to the
    /// scanner and ends the parse (the grammars here have no error productions).
    /// </summary>
    public abstract class ShiftReduceParser<TValue, TSpan> where TSpan : IMerge<TSpan>
    {
        private AbstractScanner<TValue, TSpan> scanner;

        /// <summary>
        /// The value of the phrase being reduced; a field, so that actions can set members of a
        /// struct value in place.
        /// </summary>
        protected TValue CurrentSemanticValue;

        private PushdownPrefixState<State> stateStack = new PushdownPrefixState<State>();
        private PushdownPrefixState<TValue> valueStack = new PushdownPrefixState<TValue>();

        private State[] states;
        private Rule[] rules;
        private string[] nonTerminals;
        private int errorToken;
        private int endOfFileToken;

        private State fsaState;
        private int nextToken;

        protected ShiftReduceParser(AbstractScanner<TValue, TSpan> scanner)
        {
            this.scanner = scanner;
        }

        /// <summary>
        /// Values of the symbols on the stack; the right-hand side of the rule being reduced is on
        /// top, its last symbol at Depth-1.
        /// </summary>
        protected PushdownPrefixState<TValue> ValueStack
        {
            get { return valueStack; }
        }

        protected abstract void Initialize();

        protected abstract void DoAction(int actionNumber);

        protected abstract string TerminalToString(int terminal);

        protected void InitSpecialTokens(int err, int end)
        {
            errorToken = err;
            endOfFileToken = end;
        }

        protected void InitStates(State[] states)
        {
            this.states = states;
        }

        protected void InitRules(Rule[] rules)
        {
            this.rules = rules;
        }

        protected void InitNonTerminals(string[] names)
        {
            nonTerminals = names;
        }

        /// <summary>
        /// Parses the scanner's whole input. True when it reduced to the start symbol; false on a
        /// syntax error, which goes to the scanner's yyerror first.
        /// </summary>
        public bool Parse()
        {
            Initialize();

            nextToken = 0;
            fsaState = states[0];
            stateStack = new PushdownPrefixState<State>();
            valueStack = new PushdownPrefixState<TValue>();
            stateStack.Push(fsaState);
            valueStack.Push(CurrentSemanticValue);

            while (true)
            {
                // A state whose only move is its default action decides without a lookahead.
                int action = fsaState.defaultAction;
                if (fsaState.ParserTable != null)
                {
                    if (nextToken == 0)
                        nextToken = scanner.yylex();
                    int tableAction;
                    if (fsaState.ParserTable.TryGetValue(nextToken, out tableAction))
                        action = tableAction;
                }

                if (action > 0)
                {
                    Shift(action);
                }
                else if (action < 0)
                {
                    Reduce(-action);
                    // Rule 1 is $accept -> start EOF.
                    if (action == -1)
                        return true;
                }
                else
                {
                    ReportError();
                    return false;
                }
            }
        }

        private void Shift(int stateNo)
        {
            fsaState = states[stateNo];
            stateStack.Push(fsaState);
            valueStack.Push(scanner.yylval);
            if (nextToken != endOfFileToken)
                nextToken = 0;
        }

        private void Reduce(int ruleNumber)
        {
            Rule rule = rules[ruleNumber];
            int rhLen = rule.RightHandSide.Length;

            // A unit rule passes its one value on unless the action replaces it.
            if (rhLen == 1)
                CurrentSemanticValue = valueStack.TopElement();
            else
                CurrentSemanticValue = default(TValue);

            DoAction(ruleNumber);

            for (int i = 0; i < rhLen; i++)
            {
                stateStack.Pop();
                valueStack.Pop();
            }

            fsaState = stateStack.TopElement();
            int gotoState;
            if (fsaState.Goto != null && fsaState.Goto.TryGetValue(rule.LeftHandSide, out gotoState))
                fsaState = states[gotoState];

            stateStack.Push(fsaState);
            valueStack.Push(CurrentSemanticValue);
        }

        private void ReportError()
        {
            var expected = new List<string>();
            if (fsaState.ParserTable != null)
            {
                foreach (var entry in fsaState.ParserTable)
                {
                    if (entry.Key != errorToken && entry.Value != 0)
                        expected.Add(TerminalToString(entry.Key));
                }
            }
            string found = nextToken == 0 ? "nothing" : TerminalToString(nextToken);
            if (expected.Count > 0)
                scanner.yyerror("Syntax error, unexpected {0}, expecting {1}", found, string.Join(", ", expected.ToArray()));
            else
                scanner.yyerror("Syntax error, unexpected {0}", found);
        }

        /// <summary>
        /// A terminal that is a plain character, as the generated TerminalToString shows it.
        /// </summary>
        protected static string CharToString(char input)
        {
            switch (input)
            {
                case '\a': return @"'\a'";
                case '\b': return @"'\b'";
                case '\f': return @"'\f'";
                case '\n': return @"'\n'";
                case '\r': return @"'\r'";
                case '\t': return @"'\t'";
                case '\v': return @"'\v'";
                case '\0': return @"'\0'";
                default: return string.Format(CultureInfo.InvariantCulture, "'{0}'", input);
            }
        }
    }
}
