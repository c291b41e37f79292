/*
 * Turns a flat list of lexer tokens into a Jinja-style template syntax tree by recursive descent,
 * with one shared cursor (_position) over the list. Parse checks the first tag for extends, then
 * calls ParseStatement until the tokens run out, and ParseStatement dispatches on text, {{ }}, {%
 * %} and comment openers. The if, for and macro parsers push their name on _blockStack and parse
 * their bodies by calling back into ParseStatement. They pop on their own end tag, which they find
 * by saving the cursor, peeking past {% and rewinding on a miss. Expressions descend one method
 * per precedence level, from inline if/else down to primary literals.
 */
using System;
using System.Collections.Generic;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Exceptions;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Tokens;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Parsing
{
    /// <summary>
    /// Parser that builds AST from tokens
    /// </summary>
    internal partial class Parser
    {
        /// <summary>
        /// Used here for its Configuration.Log, which receives debug messages; Log may be null,
        /// hence the ?. at every use.
        /// </summary>
        private readonly JinjaEnvironment _environment;
        /// <summary>
        /// The token stream being parsed, indexed by _position. Running past its last element
        /// counts as end of input, while an Eof token inside the list is stepped over by
        /// ParseStatement like an empty statement.
        /// </summary>
        private readonly List<Token> _tokens;
        /// <summary>
        /// Index of the current token, moved forward by Advance. Lookahead code saves it and writes
        /// it back, and the two boundary-scanning helpers set it directly to the boundary they
        /// found.
        /// </summary>
        private int _position;
        /// <summary>
        /// Names of open if, for and macro tags, innermost on top. Each of those parsers pushes on
        /// entry and pops just before building its node, and Parse reports the top name if any
        /// remain after the last statement.
        /// </summary>
        private readonly Stack<string> _blockStack;
        /// <summary>
        /// Set by ParseForBlock to whether the opening for tag ended with a marker whose text
        /// contains '-', and reset to false when there is no marker. Each for tag parsed overwrites
        /// it.
        /// </summary>
        private bool _lastBlockTrimRight; // Track if the last block had trimRight
        /// <summary>
        /// Whether the endfor tag had a marker right after {%. ParseForBlock writes both end-trim
        /// fields on reaching endfor and copies them onto the ForBlockNode at once, so an inner
        /// loop that finished earlier cannot carry its values into the outer loop's node.
        /// </summary>
        private bool _endBlockTrimLeft;
        /// <summary>
        /// Whether the endfor tag had a marker right before %}.
        /// </summary>
        private bool _endBlockTrimRight;

        /// <summary>
        /// A null token list throws ArgumentNullException here; the cursor starts at 0 and the
        /// block stack empty.
        /// </summary>
        public Parser(JinjaEnvironment environment, List<Token> tokens)
        {
            _environment = environment;
            _tokens = tokens ?? throw new ArgumentNullException(nameof(tokens));
            _blockStack = new Stack<string>();
        }

        /// <summary>
        /// Produces the TemplateNode for the whole token list: the top-level statements in source
        /// order, plus an extends directive kept apart from them.
        /// </summary>
        public TemplateNode Parse()
        {
            // Called before anything reads a token, so the extends check and the statement loop
            // both see the token list as this call leaves it.
            ApplyWhitespaceControl();
            var statements = new List<AstNode>();
            ExtendsNode? extendsDirective = null;
            
            // Check for extends at the beginning
            if (!IsAtEnd() && Current()?.Type == TokenType.BlockStart)
            {
                // Only the very first token is examined. An extends tag preceded by text or
                // another tag is not caught here and goes through ParseBlock like any other tag.
                int savePos = _position;
                Consume(TokenType.BlockStart);
                
                if (Current()?.Type == TokenType.WhitespaceControl)
                {
                    Advance(); // Skip whitespace control
                }
                
                var nextToken = Current();
                // The keyword is matched as an Identifier whose text equals "extends", ignoring
                // case under the current culture. A token already typed Extends fails this test,
                // so such a tag falls back to ParseBlock's Extends case and ends up among the
                // statements as an ExtendsBlockNode rather than in ExtendsNode.
                if (nextToken?.Type == TokenType.Identifier && 
                    nextToken.GetStringValue().Equals("extends", StringComparison.CurrentCultureIgnoreCase))
                {
                    Consume(TokenType.Identifier);
                    extendsDirective = ParseExtendsDirective();
                }
                else
                {
                    // Undo the consumed {% and marker so ParseStatement sees the tag from its
                    // opener and ParseBlock can read the trim flag itself.
                    _position = savePos; // Restore position
                }
            }
            
            // ParseStatement returns null for an Eof token after stepping over it, so the loop
            // keeps going and nothing null is added.
            while (!IsAtEnd())
            {
                var stmt = ParseStatement();
                if (stmt != null)
                {
                    statements.Add(stmt);
                }
            }

            // A name still on the stack means a tag was opened and never closed. The loop above
            // only ends once the cursor is past the last token, so Current is null and the
            // reported position is 0,0.
            if (_blockStack.Count > 0)
            {
                throw new JinjaParseException(
                    $"Unclosed block: {_blockStack.Peek()}",
                    Current()?.Line ?? 0,
                    Current()?.Column ?? 0);
            }

            return new TemplateNode(statements)
            {
                ExtendsNode = extendsDirective
            };
        }

        /// <summary>
        /// Parses one item starting at the current token and leaves _position after it. Block
        /// bodies rely on the null result for Eof to keep looping until their end tag or the end of
        /// the list.
        /// </summary>
        private AstNode? ParseStatement()
        {
            var token = Current();
            if (token == null || token.Type == TokenType.Eof)
            {
                if (token?.Type == TokenType.Eof)
                {
                    Advance();
                }
                return null;
            }

            switch (token.Type)
            {
                case TokenType.Text:
                    return ParseText();

                case TokenType.VariableStart:
                    return ParseVariable();

                case TokenType.BlockStart:
                    return ParseBlock();

                case TokenType.CommentStart:
                    return ParseComment();

                // Any other token at statement level, such as a stray VariableEnd or BlockEnd, is
                // reported with that token's own position.
                default:
                    throw new JinjaParseException(
                        $"Unexpected token: {token.Type}",
                        token.Line,
                        token.Column);
            }
        }

        private TextNode ParseText()
        {
            var token = Consume(TokenType.Text);
            return new TextNode(token.GetStringValue(), token.Line, token.Column);
        }

        /// <summary>
        /// Handles {{ expr }}. A WhitespaceControl token right after the opener sets trimLeft and
        /// one right before }} sets trimRight, so {{- name -}} gives both true.
        /// </summary>
        private VariableNode ParseVariable()
        {
            var start = Consume(TokenType.VariableStart);
            var trimLeft = false;

            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                Advance();
                trimLeft = true;
            }

            var expression = ParseExpression();
            // For {{ x|upper }} the expression is already a FilteredExpressionNode wrapping x, and
            // this list goes to the node empty.
            var filters = new List<FilterNode>();

            // Filters are now part of the expression parsing via ParsePostfix

            var trimRight = false;
            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                Advance();
                trimRight = true;
            }

            Consume(TokenType.VariableEnd);

            return new VariableNode(expression, filters, trimLeft, trimRight, start.Line, start.Column);
        }

        /// <summary>
        /// Handles {% ... %} by the keyword token that follows the opener. Each case parser
        /// consumes through the closing %} itself, including any trailing marker. This method
        /// records only the leading trim flag on the returned node; right-side flags are set by the
        /// parsers that record them.
        /// </summary>
        private BlockNode ParseBlock()
        {
            var start = Consume(TokenType.BlockStart);
            var trimLeft = false;

            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                Advance();
                trimLeft = true;
            }

            // A {% followed by nothing, or only by a marker, ends the list here.
            var token = Current() ?? throw new JinjaParseException("Unexpected end of input in block tag", start.Line, start.Column);

            BlockNode block;
            switch (token.Type)
            {
                case TokenType.If:
                    block = ParseIfBlock();
                    break;

                case TokenType.For:
                    block = ParseForBlock();
                    break;

                case TokenType.Set:
                    block = ParseSetBlock();
                    break;

                case TokenType.Block:
                    block = ParseBlockDefBlock();
                    break;
                    
                // An extends tag that Parse's first-tag check did not take lands here. The marker
                // before %} is skipped without being recorded, and the node joins the surrounding
                // statement list like any other block.
                case TokenType.Extends:
                    Consume(TokenType.Extends);
                    var extendsExpr = ParseExpression();
                    
                    if (Current()?.Type == TokenType.WhitespaceControl)
                    {
                        Advance();
                    }
                    
                    Consume(TokenType.BlockEnd);
                    
                    block = new ExtendsBlockNode(extendsExpr, start.Line, start.Column);
                    break;

                case TokenType.Include:
                    block = ParseIncludeBlock();
                    break;

                case TokenType.Import:
                    block = ParseImportBlock();
                    break;

                case TokenType.From:
                    block = ParseFromImportBlock();
                    break;

                case TokenType.Macro:
                    block = ParseMacroBlock();
                    break;

                case TokenType.Call:
                    block = ParseCallBlock();
                    break;

                case TokenType.Filter:
                    block = ParseFilterBlock();
                    break;

                case TokenType.Raw:
                    block = ParseRawBlock();
                    break;

                case TokenType.Autoescape:
                    block = ParseAutoescapeBlock();
                    break;

                case TokenType.With:
                    block = ParseWithBlock();
                    break;

                case TokenType.Trans:
                    block = ParseTransBlock();
                    break;

                // An Identifier or any other non-keyword after {% is rejected; for example, {% foo
                // %} reports "Unknown block type: Identifier".
                default:
                    throw new JinjaParseException(
                        $"Unknown block type: {token.Type}",
                        token.Line,
                        token.Column);
            }

            block.TrimLeft = trimLeft;
            return block;
        }

        /// <summary>
        /// Builds the comment text by concatenating the string values of every token between the
        /// markers. Tokens "a" and " b" give content "a b"; no separator is inserted.
        /// </summary>
        private CommentNode ParseComment()
        {
            var start = Consume(TokenType.CommentStart);
            var content = "";
            var trimLeft = false;
            var trimRight = false;

            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                trimLeft = true;
                Advance();
            }

            // Collect the comment content until the end of the comment
            while (Current()?.Type != TokenType.CommentEnd && Current()?.Type != TokenType.WhitespaceControl && !IsAtEnd())
            {
                content += Current()?.GetStringValue();
                Advance();
            }

            // The loop stopped at the first WhitespaceControl token, which is taken as the closing
            // trim marker, so CommentEnd must come right after it or Consume throws.
            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                trimRight = true;
                Advance();
            }

            Consume(TokenType.CommentEnd);

            return new CommentNode(content, start.Line, start.Column)
            {
                TrimLeft = trimLeft,
                TrimRight = trimRight
            };
        }

        /// <summary>
        /// Entry point for every expression. It starts at the lowest-precedence level, so callers
        /// get the full expression including any inline if/else.
        /// </summary>
        private ExpressionNode ParseExpression()
        {
            return ParseConditional();
        }

        /// <summary>
        /// Handles the inline form `a if b else c`. The node gets the value before `if` first, the
        /// expression after `if` second and the else value third. Without else, the third part is a
        /// null literal, so `x if y` gives (x, y, null). The else part is parsed with
        /// ParseExpression, so `a if b else c if d else e` nests to the right.
        /// </summary>
        private ExpressionNode ParseConditional()
        {
            var expr = ParseOr();

            if (Current()?.Type == TokenType.If)
            {
                // The If token is kept only for its line and column.
                var condition = Consume(TokenType.If);
                var trueExpr = ParseExpression();

                if (Current()?.Type == TokenType.Else)
                {
                    Consume(TokenType.Else);
                    var falseExpr = ParseExpression();
                    return new ConditionalExprNode(expr, trueExpr, falseExpr, condition.Line, condition.Column);
                }

                return new ConditionalExprNode(expr, trueExpr, new LiteralNode(null, condition.Line, condition.Column), condition.Line, condition.Column);
            }

            return expr;
        }

        /// <summary>
        /// Left-associative: `a or b or c` becomes ((a or b) or c), and the operator string is the
        /// token's own text.
        /// </summary>
        private ExpressionNode ParseOr()
        {
            var left = ParseAnd();

            while (Current()?.Type == TokenType.Or)
            {
                var op = Consume(TokenType.Or);
                var right = ParseAnd();
                left = new BinaryOpNode(left, op.GetStringValue(), right, op.Line, op.Column);
            }

            return left;
        }

        /// <summary>
        /// Same loop one level tighter, so `a or b and c` groups as a or (b and c).
        /// </summary>
        private ExpressionNode ParseAnd()
        {
            var left = ParseNot();

            while (Current()?.Type == TokenType.And)
            {
                var op = Consume(TokenType.And);
                var right = ParseNot();
                left = new BinaryOpNode(left, op.GetStringValue(), right, op.Line, op.Column);
            }

            return left;
        }

        /// <summary>
        /// A prefix not recurses into itself, so `not not x` becomes two nested UnaryOpNodes.
        /// Because this level sits above comparisons, `not a == b` means not (a == b).
        /// </summary>
        private ExpressionNode ParseNot()
        {
            if (Current()?.Type == TokenType.Not)
            {
                var op = Consume(TokenType.Not);
                var expr = ParseNot();
                return new UnaryOpNode(op.GetStringValue(), expr, op.Line, op.Column);
            }

            return ParseComparison();
        }

        /// <summary>
        /// Loops so that comparisons chain left to right: `a &lt; b &lt; c` becomes ((a &lt; b)
        /// &lt; c), not a pairwise chain. An `is` test is folded in at the same level through
        /// ParseTest, taking the expression built so far as its operand.
        /// </summary>
        private ExpressionNode ParseComparison()
        {
            var left = ParseConcat();

            while (IsComparisonOperator(Current()?.Type) || Current()?.Type == TokenType.Is)
            {
                if (Current()?.Type == TokenType.Is)
                {
                    left = ParseTest(left);
                }
                else
                {
                    // Advance is used rather than Consume because the operator type varies;
                    // IsComparisonOperator has already accepted it.
                    var op = Advance();
                    
                    // Handle "not in" as a special case
                    if (op.Type == TokenType.Not && Current()?.Type == TokenType.In)
                    {
                        // `a not in b` becomes a single BinaryOpNode with operator text "not in",
                        // rather than a negation wrapped around an in node.
                        Consume(TokenType.In);
                        var inRight = ParseConcat();
                        left = new BinaryOpNode(left, "not in", inRight, op.Line, op.Column);
                        continue; // Skip the normal flow
                    }
                    
                    var right = ParseConcat();
                    left = new BinaryOpNode(left, op.GetStringValue(), right, op.Line, op.Column);
                }
            }

            return left;
        }

        /// <summary>
        /// `~` sits between comparisons and arithmetic. So `a ~ b + c` joins a with the sum, and `a
        /// ~ b == c` compares the joined result.
        /// </summary>
        private ExpressionNode ParseConcat()
        {
            var left = ParseAdditive();

            while (Current()?.Type == TokenType.Tilde)
            {
                var op = Consume(TokenType.Tilde);
                var right = ParseAdditive();
                left = new BinaryOpNode(left, op.GetStringValue(), right, op.Line, op.Column);
            }

            return left;
        }

        /// <summary>
        /// Left-associative, so `10 - 3 - 2` gives ((10 - 3) - 2).
        /// </summary>
        private ExpressionNode ParseAdditive()
        {
            var left = ParseMultiplicative();

            while (IsAdditiveOperator(Current()?.Type))
            {
                var op = Advance();
                var right = ParseMultiplicative();
                left = new BinaryOpNode(left, op.GetStringValue(), right, op.Line, op.Column);
            }

            return left;
        }

        /// <summary>
        /// Handles Multiply, Divide, IntDivide and Modulo, as listed in IsMultiplicativeOperator.
        /// The loop is left-associative and binds one level tighter than + and -.
        /// </summary>
        private ExpressionNode ParseMultiplicative()
        {
            var left = ParseUnary();

            while (IsMultiplicativeOperator(Current()?.Type))
            {
                var op = Advance();
                var right = ParseUnary();
                left = new BinaryOpNode(left, op.GetStringValue(), right, op.Line, op.Column);
            }

            return left;
        }

        /// <summary>
        /// Prefix - and + sit above power, so `-2 ** 2` parses as -(2 ** 2). This method takes the
        /// minus and recurses, and ParsePower then consumes `2 ** 2` whole.
        /// </summary>
        private ExpressionNode ParseUnary()
        {
            if (Current()?.Type == TokenType.Minus || Current()?.Type == TokenType.Plus)
            {
                var op = Advance();
                var expr = ParseUnary();
                return new UnaryOpNode(op.GetStringValue(), expr, op.Line, op.Column);
            }

            return ParsePower();
        }

        /// <summary>
        /// The right operand goes through ParseUnary, which reaches ParsePower again, so a chain
        /// groups to the right. `2 ** 3 ** 2` becomes 2 ** (3 ** 2): the inner call consumes `3 **
        /// 2`, and this loop then finds no further **. `2 ** -1` is also accepted.
        /// </summary>
        private ExpressionNode ParsePower()
        {
            var left = ParsePostfix();

            while (Current()?.Type == TokenType.Power)
            {
                var op = Consume(TokenType.Power);
                var right = ParseUnary();
                left = new BinaryOpNode(left, op.GetStringValue(), right, op.Line, op.Column);
            }

            return left;
        }

        /// <summary>
        /// Applies calls, subscripts and attribute access in any order and number, for example
        /// `a.b[0](1)`. If pipes follow, it then wraps the result in a single
        /// FilteredExpressionNode.
        /// </summary>
        private ExpressionNode ParsePostfix()
        {
            var expr = ParsePrimary();

            // Handle field access, subscripts, and filters
            while (true)
            {
                var token = Current();
                if (token == null)
                {
                    break;
                }
                
                switch (token.Type)
                {
                    case TokenType.LeftParen:
                        expr = ParseCall(expr);
                        continue;

                    case TokenType.LeftBracket:
                        expr = ParseIndex(expr);
                        continue;

                    case TokenType.Dot:
                        expr = ParseAttribute(expr);
                        continue;
                }
                
                // Reached on the first token that is none of (, [ or ., which ends the postfix
                // chain.
                break;
            }

            // Handle filters
            if (Current()?.Type == TokenType.Pipe)
            {
                // Filters bind only to this postfix operand: `a + b | f` filters b alone. In `x |
                // f.y`, the `.y` is not consumed here, because no postfix step runs after the
                // filters.
                var filters = new List<FilterNode>();
                while (Current()?.Type == TokenType.Pipe)
                {
                    Consume(TokenType.Pipe);
                    filters.Add(ParseFilter());
                }
                
                // The wrapper reuses the inner expression's line and column.
                expr = new FilteredExpressionNode(expr, filters, expr.Line, expr.Column);
            }

            return expr;
        }

        /// <summary>
        /// Builds leaf expressions. The literal and identifier cases step past one token, while the
        /// bracket cases leave the opener for their own parsers to Consume.
        /// </summary>
        private ExpressionNode ParsePrimary()
        {
            // No position is available once the list is exhausted, so 0,0 is reported.
            var token = Current() ?? throw new JinjaParseException("Unexpected end of input while parsing expression", 0, 0);

            switch (token.Type)
            {
                // Integer and Float tokens read their value through different accessors, so the
                // literal carries the token's integer or numeric value.
                case TokenType.Integer:
                    Advance();
                    return new LiteralNode(token.GetIntegerValue(), token.Line, token.Column);

                case TokenType.Float:
                    Advance();
                    return new LiteralNode(token.GetNumericValue(), token.Line, token.Column);

                case TokenType.String:
                    Advance();
                    return new LiteralNode(token.GetStringValue(), token.Line, token.Column);

                case TokenType.True:
                    Advance();
                    return new LiteralNode(true, token.Line, token.Column);

                case TokenType.False:
                    Advance();
                    return new LiteralNode(false, token.Line, token.Column);

                case TokenType.None:
                    Advance();
                    return new LiteralNode(null, token.Line, token.Column);

                case TokenType.Identifier:
                    Advance();
                    return new IdentifierNode(token.GetStringValue(), token.Line, token.Column);
                    
                // Context-aware keywords
                case TokenType.Block:
                case TokenType.Filter:
                case TokenType.Set:
                    // The block, filter and set keyword tokens are read as plain names here, so
                    // templates can use them as variables. Consume does the same when an
                    // Identifier is required.
                    _environment.Configuration.Log?.Debug($"Using {token.Type} as Identifier in expression context");
                    Advance();
                    return new IdentifierNode(token.GetStringValue(), token.Line, token.Column);
                    
                case TokenType.LeftParen:
                    // Parenthesized expression
                    return ParseParentheses();
                    
                case TokenType.LeftBracket:
                    // List literal
                    return ParseList();
                    
                case TokenType.LeftBrace:
                    // Dictionary literal
                    return ParseDict();

                default:
                    throw new JinjaParseException(
                        $"Unexpected token in expression: {token.Type}",
                        token.Line,
                        token.Column);
            }
        }

        /// <summary>
        /// Parses one call argument in two passes. First it scans from the current token to the
        /// first comma at bracket depth 0, or to the ) that closes the call. Then it runs a normal
        /// ParseExpression from the original position. For `f(x[1], y)` the scan passes x, [ (depth
        /// 1), 1, ] (depth 0) and stops at the comma.
        /// </summary>
        private ExpressionNode ParseArgumentExpression()
        {
            // Parse expression but stop at commas
            int startPos = _position;
            int depth = 0;
            
            // First, scan to find where the expression ends (at top-level comma or right paren)
            while (_position < _tokens.Count)
            {
                var token = Current();
                if (token == null) break;
                
                if (token.Type == TokenType.LeftParen || token.Type == TokenType.LeftBracket || token.Type == TokenType.LeftBrace) depth++;
                else if (token.Type == TokenType.RightBracket || token.Type == TokenType.RightBrace) depth--;
                else if (token.Type == TokenType.RightParen) 
                {
                    depth--;
                    if (depth < 0) break; // End of our call
                }
                else if (token.Type == TokenType.Comma && depth == 0) break;
                
                Advance();
            }
            
            // endPos is the boundary token. After the parse the cursor is set to it, so ParseCall
            // sees the comma or ) next, or end of input when the scan found neither.
            int endPos = _position;
            _position = startPos;
            
            // Now parse just that expression
            var expr = ParseExpression();
            
            // Make sure we're at the right place
            if (_position != endPos)
            {
                _position = endPos;
            }
            
            // DO NOT handle filters here - they will be handled by the FilteredExpressionNode in main expression parsing
            
            return expr;
        }

        /// <summary>
        /// Parses the argument list after a callee; args and kwargs are passed on even when empty.
        /// Positional arguments must all come before named ones, and a repeated name overwrites its
        /// earlier value. A trailing comma is allowed: `f(1,)` parses 1, consumes the comma at the
        /// end of the loop body, then breaks on the ) at the top of the next pass.
        /// </summary>
        private CallNode ParseCall(ExpressionNode function)
        {
            _environment.Configuration.Log?.Debug($"ParseCall called with function: {function}");
            var start = Consume(TokenType.LeftParen);
            var args = new List<ExpressionNode>();
            var kwargs = new Dictionary<string, ExpressionNode>();
            var hasKwargs = false;

            // Check for empty argument list first
            if (Current()?.Type == TokenType.RightParen)
            {
                Consume(TokenType.RightParen);
                _environment.Configuration.Log?.Debug("ParseCall: Empty argument list");
                return new CallNode(function, args, kwargs, start.Line, start.Column);
            }

            // Running out of tokens ends in either the comma-or-parenthesis error below or the
            // final Consume's error for the missing ).
            while (!IsAtEnd())
            {
                // Handle potential trailing comma before closing parenthesis
                if (Current()?.Type == TokenType.Comma && Peek(1)?.Type == TokenType.RightParen)
                {
                    Consume(TokenType.Comma);
                    break;
                }
                
                // If we see a right paren directly, that's the end of the argument list
                if (Current()?.Type == TokenType.RightParen)
                {
                    break;
                }
                
                _environment.Configuration.Log?.Debug($"ParseCall: Current token: {Current()?.Type}, Position: {_position}");

                // An identifier directly followed by = is a keyword argument. This lookahead reads
                // _tokens directly rather than through Peek.
                if (Current()?.Type == TokenType.Identifier)
                {
                    var nextPos = _position + 1;
                    if (nextPos < _tokens.Count && _tokens[nextPos].Type == TokenType.Assign)
                    {
                        // Named argument
                        var name = Consume(TokenType.Identifier).GetStringValue();
                        Consume(TokenType.Assign);
                        // The value goes through the same boundary scan as positional arguments.
                        // In `f(a=g(1, 2), b=3)` the comma inside g's call is at depth 1 and is
                        // skipped, and the scan stops at the comma before b.
                        var value = ParseArgumentExpression();
                        _environment.Configuration.Log?.Debug($"ParseCall: Parsed kwarg {name} = {value}");
                        kwargs[name] = value;
                        hasKwargs = true;
                    }
                    else
                    {
                        // Positional argument
                        if (hasKwargs)
                        {
                            // Both branches enforce the same ordering: once any keyword argument
                            // has been seen, a positional one throws at its first token.
                            throw new JinjaParseException(
                                "Positional arguments must come before keyword arguments",
                                Current()?.Line ?? 0,
                                Current()?.Column ?? 0);
                        }
                        var argExpr = ParseArgumentExpression();
                        _environment.Configuration.Log?.Debug($"ParseCall: Parsed positional arg: {argExpr}");
                        args.Add(argExpr);
                    }
                }
                else
                {
                    // Positional argument
                    if (hasKwargs)
                    {
                        throw new JinjaParseException(
                            "Positional arguments must come before keyword arguments",
                            Current()?.Line ?? 0,
                            Current()?.Column ?? 0);
                    }
                    var argExpr = ParseArgumentExpression();
                    _environment.Configuration.Log?.Debug($"ParseCall: Parsed positional arg: {argExpr}");
                    args.Add(argExpr);
                }

                // Exactly one separator is accepted after each argument. Anything else, such as
                // the second operand in `f(1 2)`, throws here.
                if (Current()?.Type == TokenType.Comma)
                {
                    Consume(TokenType.Comma);
                    _environment.Configuration.Log?.Debug("ParseCall: Consumed comma");
                }
                else if (Current()?.Type != TokenType.RightParen)
                {
                    throw new JinjaParseException(
                        "Expected comma or right parenthesis",
                        Current()?.Line ?? 0,
                        Current()?.Column ?? 0);
                }
            }

            Consume(TokenType.RightParen);
            _environment.Configuration.Log?.Debug($"ParseCall: Finished, args: {args.Count}, kwargs: {kwargs.Count}");

            return new CallNode(function, args, kwargs, start.Line, start.Column);
        }

        /// <summary>
        /// Parses `[...]` after an object into an index or a slice. When a colon is present,
        /// SliceNode receives, in order, the expression before the first colon, the one between the
        /// colons and the one after the second. So `x[1:3]` gives (1, 3, null), `x[:3]` gives
        /// (null, 3, null) and `x[::2]` gives (null, null, 2). `x[]` throws, because it has neither
        /// an index nor a colon.
        /// </summary>
        private IndexNode ParseIndex(ExpressionNode obj)
        {
            var start = Consume(TokenType.LeftBracket);
            ExpressionNode? index = null;
            ExpressionNode? start_ = null;
            ExpressionNode? stop = null;
            var hasSlice = false;

            if (Current()?.Type != TokenType.Colon)
            {
                index = ParseExpression();
                
                // Handle filters after index expression
                if (Current()?.Type == TokenType.Pipe)
                {
                    // A pipe still pending after the expression is folded onto it as a
                    // FilteredExpressionNode. The same step follows the other two slice parts.
                    var filters = new List<FilterNode>();
                    while (Current()?.Type == TokenType.Pipe)
                    {
                        Consume(TokenType.Pipe);
                        filters.Add(ParseFilter());
                    }
                    if (filters.Count > 0)
                    {
                        index = new FilteredExpressionNode(index, filters, index.Line, index.Column);
                    }
                }
            }

            if (Current()?.Type == TokenType.Colon)
            {
                hasSlice = true;
                Consume(TokenType.Colon);

                // A part may be left empty when ] or the next colon comes straight after a colon.
                if (Current()?.Type != TokenType.RightBracket && Current()?.Type != TokenType.Colon)
                {
                    start_ = ParseExpression();
                    
                    // Handle filters after slice start expression
                    if (Current()?.Type == TokenType.Pipe)
                    {
                        var filters = new List<FilterNode>();
                        while (Current()?.Type == TokenType.Pipe)
                        {
                            Consume(TokenType.Pipe);
                            filters.Add(ParseFilter());
                        }
                        if (filters.Count > 0)
                        {
                            start_ = new FilteredExpressionNode(start_, filters, start_.Line, start_.Column);
                        }
                    }
                }

                if (Current()?.Type == TokenType.Colon)
                {
                    Consume(TokenType.Colon);

                    if (Current()?.Type != TokenType.RightBracket)
                    {
                        stop = ParseExpression();
                        
                        // Handle filters after slice stop expression
                        if (Current()?.Type == TokenType.Pipe)
                        {
                            var filters = new List<FilterNode>();
                            while (Current()?.Type == TokenType.Pipe)
                            {
                                Consume(TokenType.Pipe);
                                filters.Add(ParseFilter());
                            }
                            if (filters.Count > 0)
                            {
                                stop = new FilteredExpressionNode(stop, filters, stop.Line, stop.Column);
                            }
                        }
                    }
                }
            }

            Consume(TokenType.RightBracket);

            if (hasSlice)
            {
                return new SliceNode(obj, index, start_, stop, start.Line, start.Column);
            }
            else
            {
                if (index == null)
                {
                    throw new JinjaParseException("Index cannot be empty", start.Line, start.Column);
                }

                return new IndexNode(obj, index, start.Line, start.Column);
            }
        }

        /// <summary>
        /// The name after the dot must be an Identifier; Consume also accepts the block, set and
        /// filter keywords. The node takes the name token's position, not the dot's.
        /// </summary>
        private AttributeNode ParseAttribute(ExpressionNode obj)
        {
            Consume(TokenType.Dot);
            var name = Consume(TokenType.Identifier);
            return new AttributeNode(obj, name.GetStringValue(), name.Line, name.Column);
        }

        /// <summary>
        /// Parses `is [not] name[(args)]` after an operand that is already parsed. The None, True
        /// and False keyword tokens map to the lowercase test names "none", "true" and "false";
        /// anything else must be an identifier. `n is not divisibleby(3)` gives TestNode(n,
        /// "divisibleby", [3], negated true).
        /// </summary>
        private TestNode ParseTest(ExpressionNode expression)
        {
            var isToken = Consume(TokenType.Is);
            var negated = false;

            if (Current()?.Type == TokenType.Not)
            {
                Consume(TokenType.Not);
                negated = true;
            }

            string testName;
            
            // Check if we're dealing with boolean keywords first
            if (Current()?.Type == TokenType.None)
            {
                Consume(TokenType.None);
                testName = "none";
            }
            else if (Current()?.Type == TokenType.True)
            {
                Consume(TokenType.True);
                testName = "true";
            }
            else if (Current()?.Type == TokenType.False)
            {
                Consume(TokenType.False);
                testName = "false";
            }
            else
            {
                // Otherwise, it should be an identifier
                testName = Consume(TokenType.Identifier).GetStringValue();
            }

            var args = new List<ExpressionNode>();

            if (Current()?.Type == TokenType.LeftParen)
            {
                // Arguments are read until ). A comma after each one is consumed when present but
                // is not required.
                Consume(TokenType.LeftParen);
                while (Current()?.Type != TokenType.RightParen && !IsAtEnd())
                {
                    args.Add(ParseExpression());
                    if (Current()?.Type == TokenType.Comma)
                    {
                        Consume(TokenType.Comma);
                    }
                }
                Consume(TokenType.RightParen);
            }

            return new TestNode(expression, testName, args, negated, isToken.Line, isToken.Column);
        }

        /// <summary>
        /// Parses `( expr )`. The inner ParseExpression already covers arithmetic. Any +, -, * or /
        /// still pending after it is joined left to right with no precedence among them, and each
        /// right side is a full ParseExpression.
        /// </summary>
        private ExpressionNode ParseParentheses()
        {
            Consume(TokenType.LeftParen);
            var expr = ParseExpression();
            
            // Handle potential arithmetic operations within parentheses
            while (Current()?.Type == TokenType.Plus || Current()?.Type == TokenType.Minus || 
                   Current()?.Type == TokenType.Multiply || Current()?.Type == TokenType.Divide)
            {
                var op = Advance();
                var right = ParseExpression();
                
                switch (op.Type)
                {
                    case TokenType.Plus:
                        expr = new BinaryOpNode(expr, "+", right, expr.Line, expr.Column);
                        break;
                    case TokenType.Minus:
                        expr = new BinaryOpNode(expr, "-", right, expr.Line, expr.Column);
                        break;
                    case TokenType.Multiply:
                        expr = new BinaryOpNode(expr, "*", right, expr.Line, expr.Column);
                        break;
                    case TokenType.Divide:
                        expr = new BinaryOpNode(expr, "/", right, expr.Line, expr.Column);
                        break;
                }
            }
            
            // Check for filters after parentheses - this is critical for correctly handling filter syntax
            // This handles the syntax: (expression) | filter
            var filters = new List<FilterNode>();
            while (Current()?.Type == TokenType.Pipe)
            {
                Consume(TokenType.Pipe);
                filters.Add(ParseFilter());
            }
            
            // Only one expression fits between the parentheses: in `(a, b)` the comma reaches this
            // Consume and throws.
            Consume(TokenType.RightParen);
            
            // If we found any filters, wrap the expression in a filtered expression node
            if (filters.Count > 0)
            {
                expr = new FilteredExpressionNode(expr, filters, expr.Line, expr.Column);
            }
            
            return expr;
        }

        /// <summary>
        /// Parses `[a, b, ...]`, accepting both the empty list and a trailing comma. `[1, 2,]`
        /// consumes the last comma, then stops at ] with two items.
        /// </summary>
        private ListNode ParseList()
        {
            var start = Consume(TokenType.LeftBracket);
            var items = new List<ExpressionNode>();

            while (Current()?.Type != TokenType.RightBracket && !IsAtEnd())
            {
                items.Add(ParseExpression());
                if (Current()?.Type == TokenType.Comma)
                {
                    Consume(TokenType.Comma);
                }
                else if (Current()?.Type != TokenType.RightBracket)
                {
                    throw new JinjaParseException(
                        "Expected comma or right bracket",
                        Current()?.Line ?? 0,
                        Current()?.Column ?? 0);
                }
            }

            Consume(TokenType.RightBracket);
            return new ListNode(items, start.Line, start.Column);
        }

        /// <summary>
        /// Parses `{k: v, ...}` with any expression as the key and a required Colon before each
        /// value; `{}` and a trailing comma are accepted. Items are stored in a Dictionary keyed by
        /// the key nodes, so whether two keys collide depends on ExpressionNode equality, and on a
        /// collision the later value wins.
        /// </summary>
        private DictNode ParseDict()
        {
            var start = Consume(TokenType.LeftBrace);
            var items = new Dictionary<ExpressionNode, ExpressionNode>();

            while (Current()?.Type != TokenType.RightBrace && !IsAtEnd())
            {
                var key = ParseExpression();
                Consume(TokenType.Colon);
                var value = ParseExpression();
                items[key] = value;

                if (Current()?.Type == TokenType.Comma)
                {
                    Consume(TokenType.Comma);
                }
                else if (Current()?.Type != TokenType.RightBrace)
                {
                    throw new JinjaParseException(
                        "Expected comma or right brace",
                        Current()?.Line ?? 0,
                        Current()?.Column ?? 0);
                }
            }

            Consume(TokenType.RightBrace);
            return new DictNode(items, start.Line, start.Column);
        }

        /// <summary>
        /// Parses one filter after its pipe: a name, then optional arguments in parentheses. An
        /// identifier followed by = starts a named argument, so `round(2, method="floor")` gives
        /// args [2] and kwargs {method: "floor"}. Unlike ParseCall, this method does not reject
        /// positional arguments after named ones or missing commas, and each value is a plain
        /// ParseExpression with no boundary scan.
        /// </summary>
        private FilterNode ParseFilter()
        {
            // Consume also lets a block, set or filter keyword stand as the filter name.
            var nameToken = Consume(TokenType.Identifier);
            var args = new List<ExpressionNode>();
            var kwargs = new Dictionary<string, ExpressionNode>();

            // Check for filter arguments
            if (Current()?.Type == TokenType.LeftParen)
            {
                Consume(TokenType.LeftParen);
                
                while (Current()?.Type != TokenType.RightParen && !IsAtEnd())
                {
                    // Check for named argument
                    if (Current()?.Type == TokenType.Identifier && 
                        Peek(1)?.Type == TokenType.Assign)
                    {
                        var name = Consume(TokenType.Identifier).GetStringValue();
                        Consume(TokenType.Assign);
                        var value = ParseExpression();
                        kwargs[name] = value;
                    }
                    else
                    {
                        args.Add(ParseExpression());
                    }

                    if (Current()?.Type == TokenType.Comma)
                    {
                        Consume(TokenType.Comma);
                    }
                }

                Consume(TokenType.RightParen);
            }

            return new FilterNode(nameToken.GetStringValue(), args, kwargs, nameToken.Line, nameToken.Column);
        }

        /// <summary>
        /// Parses an if tag and its body up to the matching endif. Body statements go into
        /// whichever list currentStatements points at: the then list first, a new elif list at each
        /// elif, and the else list after else. Nested if tags are parsed whole by the recursive
        /// ParseStatement call, which consumes their own endif, so the checks below only meet tags
        /// at this level. The marker before %} of the opening tag, and any marker on elif or else
        /// tags, are consumed without being recorded.
        /// </summary>
        private IfBlockNode ParseIfBlock()
        {
            var start = Consume(TokenType.If);
            _blockStack.Push("if");

            var condition = ParseExpression();

            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                Consume(TokenType.WhitespaceControl);
            }

            Consume(TokenType.BlockEnd);

            var thenStatements = new List<AstNode>();
            var elifClauses = new List<(ExpressionNode, List<AstNode>)>();
            List<AstNode>? elseStatements = null;
            var currentStatements = thenStatements;

            while (!IsAtEnd())
            {
                if (Current()?.Type == TokenType.BlockStart)
                {
                    // Lookahead: step past {% and an optional marker to see which keyword follows,
                    // keeping savePos for a rewind when the keyword is not one this loop handles.
                    var savePos = _position;
                    Consume(TokenType.BlockStart);
                    
                    // A `-` after `{%` trims before the tag, one before `%}` after it.
                    var leadingTrim = Current()?.Type == TokenType.WhitespaceControl;
                    if (leadingTrim)
                    {
                        Advance(); // Skip whitespace control
                    }
                    
                    var token = Current();
                    if (token != null)
                    {
                        if (token.Type == TokenType.Elif)
                        {
                            Consume(TokenType.Elif);
                            var elifCondition = ParseExpression();

                            if (Current()?.Type == TokenType.WhitespaceControl)
                                Advance();
                            Consume(TokenType.BlockEnd);

                            var elifStatements = new List<AstNode>();
                            currentStatements = elifStatements;
                            elifClauses.Add((elifCondition, elifStatements));
                            continue;
                        }
                        else if (token.Type == TokenType.Else)
                        {
                            Consume(TokenType.Else);

                            if (Current()?.Type == TokenType.WhitespaceControl)
                                Advance();
                            Consume(TokenType.BlockEnd);

                            elseStatements = new List<AstNode>();
                            currentStatements = elseStatements;
                            continue;
                        }
                        else if (token.Type == TokenType.EndIf)
                        {
                            Consume(TokenType.EndIf);
                            
                            var endTrimLeft = leadingTrim;
                            var endTrimRight = false;
                            
                            if (Current()?.Type == TokenType.WhitespaceControl)
                            {
                                Advance();
                                endTrimRight = true;
                            }
                            
                            Consume(TokenType.BlockEnd);
                            
                            // Popped just before the node is built, matching the push at the top,
                            // so Parse's final stack check stays balanced.
                            _blockStack.Pop();
                            return new IfBlockNode(condition, thenStatements, elifClauses, elseStatements, 
                                                 start.Line, start.Column)
                            {
                                EndTrimLeft = endTrimLeft,
                                EndTrimRight = endTrimRight
                            };
                        }
                    }
                    
                    // The tag was not elif, else or endif, so rewind to {% and let ParseStatement
                    // parse it as a nested statement.
                    _position = savePos; // Reset position to parse normally
                }

                var stmt = ParseStatement();
                if (stmt != null)
                {
                    currentStatements.Add(stmt);
                }
            }

            // Reached only when the tokens run out before endif; the error points at the opening
            // if.
            throw new JinjaParseException("Unclosed if block", start.Line, start.Column);
        }

        /// <summary>
        /// Parses a for tag and its body. The tag holds one or more loop variable names, optionally
        /// in parentheses, then in, the iterable, an optional `if` filter and an optional recursive
        /// keyword. The body runs to endfor, with an optional else part. Nested for tags consume
        /// their own endfor through ParseStatement.
        /// </summary>
        private ForBlockNode ParseForBlock()
        {
            var start = Consume(TokenType.For);
            _blockStack.Push("for");

            var variables = new List<string>();
            
            // Handle (var1, var2) syntax
            if (Current()?.Type == TokenType.LeftParen)
            {
                Consume(TokenType.LeftParen);
                variables.Add(Consume(TokenType.Identifier).GetStringValue());
                
                while (Current()?.Type == TokenType.Comma)
                {
                    Consume(TokenType.Comma);
                    variables.Add(Consume(TokenType.Identifier).GetStringValue());
                }
                
                Consume(TokenType.RightParen);
            }
            else
            {
                // Handle var1 or var1, var2 syntax
                variables.Add(Consume(TokenType.Identifier).GetStringValue());
                
                while (Current()?.Type == TokenType.Comma)
                {
                    Consume(TokenType.Comma);
                    variables.Add(Consume(TokenType.Identifier).GetStringValue());
                }
            }

            // A missing `in` is reported with the message below at the current token's position,
            // or at 0,0 at end of input.
            if (Current()?.Type != TokenType.In)
            {
                throw new JinjaParseException("Expected 'in' in for loop", Current()?.Line ?? 0, Current()?.Column ?? 0);
            }
            Consume(TokenType.In);

            // Scan ahead for the "if" that's part of the filter expression
            int tempPos = _position;
            // The scan runs from just after `in` to the first `if`, `%}` or recursive at bracket
            // depth 0, without moving _position. ParseExpression would read `items if x.ok` as an
            // inline conditional, so when a depth-0 `if` exists the iterable is parsed with
            // ParseExpressionUntil, which stops in front of it. Any depth-0 `if` counts, so an
            // inline conditional used as the iterable has to be parenthesized.
            int depth = 0;
            bool foundFilterIf = false;
            
            for (; tempPos < _tokens.Count; tempPos++)
            {
                var token = _tokens[tempPos];
                
                // Track depth (parentheses, brackets)
                if (token.Type == TokenType.LeftParen || token.Type == TokenType.LeftBracket || token.Type == TokenType.LeftBrace)
                {
                    depth++;
                }
                else if (token.Type == TokenType.RightParen || token.Type == TokenType.RightBracket || token.Type == TokenType.RightBrace)
                {
                    depth--;
                }
                
                // Look for 'if' at depth 0 - this should be the filter condition
                if (depth == 0 && token.Type == TokenType.If)
                {
                    // Found it - this is definitely the filter 'if'
                    foundFilterIf = true;
                    break;
                }
                
                // OR look for the end of the filter expression (block end or recursive)
                if (depth == 0 && (token.Type == TokenType.BlockEnd || token.Type == TokenType.Recursive))
                {
                    // If we hit block end at depth 0 without finding 'if', no filter
                    break;
                }
            }
            
            // Parse the iterable expression - but if there's a filter, we need to handle it specially
            ExpressionNode iterable;
            ExpressionNode? filterExpression = null;
            
            if (foundFilterIf)
            {
                // There IS a filter - use expression parsing that stops at 'if'
                iterable = ParseExpressionUntil(TokenType.If);
                _environment.Configuration.Log?.Debug($"For loop iterable (with if): {iterable}");
            }
            else
            {
                // No filter - normal expression parsing
                iterable = ParseExpression();
                _environment.Configuration.Log?.Debug($"For loop iterable (no if): {iterable}");
            }

            // For `{% for x in items if x.ok %}`, this consumes the `if` that ParseExpressionUntil
            // stopped at and parses `x.ok` as the filter.
            if (Current()?.Type == TokenType.If)
            {
                _environment.Configuration.Log?.Debug("Found 'if' in for loop - parsing filter expression");
                Consume(TokenType.If);
                filterExpression = ParseExpression();
                _environment.Configuration.Log?.Debug($"For loop filter expression: {filterExpression}");
            }

            var recursive = false;
            if (Current()?.Type == TokenType.Recursive)
            {
                Consume(TokenType.Recursive);
                recursive = true;
            }
            
            // Check for trailing whitespace control before closing tag
            bool trimRight = false;
            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                // Only a marker whose text contains '-' counts as trimming the right side of the
                // opening tag.
                trimRight = Advance().GetStringValue().Contains('-');
                _lastBlockTrimRight = trimRight; // Store for later use
            }
            else
            {
                _lastBlockTrimRight = false;
            }
            
            Consume(TokenType.BlockEnd);

            var body = new List<AstNode>();
            List<AstNode>? elseBody = null;
            var currentList = body;

            while (!IsAtEnd())
            {
                if (Current()?.Type == TokenType.BlockStart)
                {
                    var savePos = _position;
                    Consume(TokenType.BlockStart);
                    
                    var leadingTrim = Current()?.Type == TokenType.WhitespaceControl;
                    if (leadingTrim)
                    {
                        Advance(); // Skip whitespace control
                    }
                    
                    var token = Current();
                    if (token != null)
                    {
                        // An else at this level switches collection to elseBody. Markers on the
                        // else tag are consumed without being recorded.
                        if (token.Type == TokenType.Else)
                        {
                            Consume(TokenType.Else);
                            
                            if (Current()?.Type == TokenType.WhitespaceControl)
                                Advance();
                            Consume(TokenType.BlockEnd);
                            
                            elseBody = new List<AstNode>();
                            currentList = elseBody;
                            continue;
                        }
                        else if (token.Type == TokenType.EndFor)
                        {
                            Consume(TokenType.EndFor);
                            
                            // A `-` after `{%` of endfor trims before it, one before `%}` after it.
                            _endBlockTrimLeft = leadingTrim;
                            _endBlockTrimRight = Current()?.Type == TokenType.WhitespaceControl;
                            if (_endBlockTrimRight)
                            {
                                Advance();
                            }
                            
                            Consume(TokenType.BlockEnd);
                            _blockStack.Pop();
                            // TrimRight comes from the opening tag and both end trims from endfor.
                            // filterExpression stays null when the loop has no if.
                            var forNode = new ForBlockNode(variables, iterable, filterExpression, recursive, body, elseBody, start.Line, start.Column)
                            {
                                TrimRight = trimRight,
                                EndTrimLeft = _endBlockTrimLeft,
                                EndTrimRight = _endBlockTrimRight
                            };
                            _environment.Configuration.Log?.Debug("Created ForBlockNode with filterExpression: " + (filterExpression != null ? "yes" : "no"));
                            return forNode;
                        }
                    }
                    
                    // Any other tag is rewound so it parses as a nested statement.
                    _position = savePos; // Reset position to parse normally
                }

                var stmt = ParseStatement();
                if (stmt != null)
                {
                    currentList.Add(stmt);
                }
            }

            throw new JinjaParseException("Unclosed for block", start.Line, start.Column);
        }

        /// <summary>
        /// Parses an expression that must end before the first of stopTokens found at bracket depth
        /// 0, using the same scan, rewind and reposition steps as ParseArgumentExpression. Parsing
        /// starts at ParseOr and skips the conditional level, so a stop token of If is never read
        /// as the start of an inline if/else. ParseForBlock calls this only after its own scan
        /// found such an If before %}, so a boundary exists.
        /// </summary>
        private ExpressionNode ParseExpressionUntil(params TokenType[] stopTokens)
        {
            // Save starting position
            int start = _position;
            int depth = 0;
            
            // First, scan forward to find the boundary
            while (_position < _tokens.Count)
            {
                var token = Current();
                if (token == null) break;
                
                // Track depth for nested structures
                if (token.Type == TokenType.LeftParen || token.Type == TokenType.LeftBracket || 
                    token.Type == TokenType.LeftBrace)
                {
                    depth++;
                }
                else if (token.Type == TokenType.RightParen || token.Type == TokenType.RightBracket || 
                         token.Type == TokenType.RightBrace)
                {
                    depth--;
                }
                
                // Check if we've hit a stop token at depth 0
                if (depth == 0 && Array.IndexOf(stopTokens, token.Type) >= 0)
                {
                    break;
                }
                
                Advance();
            }
            
            // end is the index of the stop token, or the list length if none was found. After the
            // parse the cursor is set to it, so the caller's next token is the stop token.
            int end = _position;
            _position = start;
            
            // Now parse just the expression portion
            // We need to manually limit parsing to not go beyond the stop token
            // So we'll parse the expression and then check if we stopped correctly
            var expr = ParseOr();
            
            // The parser should have stopped at or before the stop token
            // If it went past, we have a problem with our lookahead
            if (_position != end)
            {
                // Reset to proper position
                _position = end;
            }
            
            return expr;
        }

        /// <summary>
        /// Parses the rest of an extends tag after Parse has consumed {% and the extends word. The
        /// template name is any expression, for example a string literal, and the node takes the
        /// position of its first token. The marker before %} is skipped without being recorded, and
        /// the node is stored on TemplateNode.ExtendsNode rather than in the statement list.
        /// </summary>
        private ExtendsNode ParseExtendsDirective()
        {
            // Save the line and column info
            var token = Current();
            int line = token?.Line ?? 0;
            int column = token?.Column ?? 0;
            
            // Parse the expression (template name)
            var templateExpr = ParseExpression();
            
            // Skip any whitespace control
            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                Advance();
            }
            
            // Consume the block end
            Consume(TokenType.BlockEnd);
            
            return new ExtendsNode(templateExpr, line, column);
        }

        /// <summary>
        /// Parses the inline form `{% set name = expr %}` or `{% set a.b.c = expr %}`. Dotted
        /// targets become nested AttributeNodes with the identifier as the innermost object, all
        /// carrying the first name's position. A tag with no = after the target makes
        /// Consume(Assign) throw.
        /// </summary>
        private SetNode ParseSetBlock()
        {
            var start = Consume(TokenType.Set);
            
            ExpressionNode target;
            
            // Read the target variable name
            var first_token = Consume(TokenType.Identifier);
            string firstName = first_token.GetStringValue();
            
            // Check if this might be a dot-notation variable
            if (Current()?.Type == TokenType.Dot)
            {
                // Handle dot notation - create a proper AttributeNode chain
                target = new IdentifierNode(firstName, first_token.Line, first_token.Column);
                
                // Parse the attribute chain
                while (Current()?.Type == TokenType.Dot)
                {
                    Consume(TokenType.Dot);
                    string attrName = Consume(TokenType.Identifier).GetStringValue();
                    target = new AttributeNode(target, attrName, first_token.Line, first_token.Column);
                }
            }
            else
            {
                // Simple variable set
                target = new IdentifierNode(firstName, first_token.Line, first_token.Column);
            }
            
            Consume(TokenType.Assign);
            var value = ParseExpression();
            
            // DON'T handle filters here - they should be handled by expression parsing

            bool trimRight = false;
            // A marker before %} is recorded as TrimRight; the leading one is set by ParseBlock.
            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                Advance();
                trimRight = true;
            }

            Consume(TokenType.BlockEnd);

            return new SetNode(target, value, start.Line, start.Column)
            {
                TrimRight = trimRight
            };
        }

        /// <summary>
        /// Parses a macro tag: a name, a parenthesized parameter list and a body up to endmacro.
        /// Each parameter may take a default after =. `(a, b=1,)` yields [(a, null), (b, 1)], since
        /// a trailing comma is allowed, and `()` yields no parameters. Parameters with and without
        /// defaults may appear in any order.
        /// </summary>
        private MacroNode ParseMacroBlock()
        {
            var start = Consume(TokenType.Macro);
            _blockStack.Push("macro");

            var name = Consume(TokenType.Identifier).GetStringValue();

            Consume(TokenType.LeftParen);
            var parameters = new List<(string Name, ExpressionNode? Default)>();

            if (Current()?.Type != TokenType.RightParen)
            {
                // First parameter (with no comma needed)
                string paramName = Consume(TokenType.Identifier).GetStringValue();
                ExpressionNode? defaultValue = null;

                if (Current()?.Type == TokenType.Assign)
                {
                    Consume(TokenType.Assign);
                    defaultValue = ParseExpression();
                }

                parameters.Add((paramName, defaultValue));

                // Additional parameters (each preceded by a comma)
                while (Current()?.Type == TokenType.Comma)
                {
                    Consume(TokenType.Comma);
                    
                    // Handle trailing comma before closing parenthesis
                    if (Current()?.Type == TokenType.RightParen)
                    {
                        break;
                    }
                    
                    paramName = Consume(TokenType.Identifier).GetStringValue();
                    defaultValue = null;

                    if (Current()?.Type == TokenType.Assign)
                    {
                        Consume(TokenType.Assign);
                        defaultValue = ParseExpression();
                    }

                    parameters.Add((paramName, defaultValue));
                }
            }

            Consume(TokenType.RightParen);

            bool trimRight = false;
            if (Current()?.Type == TokenType.WhitespaceControl)
            {
                Advance();
                trimRight = true;
            }

            Consume(TokenType.BlockEnd);

            var body = new List<AstNode>();

            // Only endmacro is recognized at this level. Every other tag, including a nested macro
            // together with its own endmacro, goes through ParseStatement.
            while (!IsAtEnd())
            {
                if (Current()?.Type == TokenType.BlockStart)
                {
                    var savePos = _position;
                    Consume(TokenType.BlockStart);
                    
                    var leadingTrim = Current()?.Type == TokenType.WhitespaceControl;
                    if (leadingTrim)
                    {
                        Advance(); // Skip whitespace control
                    }
                    
                    var token = Current();
                    if (token != null && token.Type == TokenType.EndMacro)
                    {
                        Consume(TokenType.EndMacro);
                        
                        bool endTrimLeft = leadingTrim;
                        bool endTrimRight = Current()?.Type == TokenType.WhitespaceControl;
                        if (endTrimRight)
                        {
                            Advance();
                        }
                        
                        Consume(TokenType.BlockEnd);
                        _blockStack.Pop();
                        return new MacroNode(name, parameters, body, start.Line, start.Column) { 
                            TrimRight = trimRight,
                            EndTrimLeft = endTrimLeft,
                            EndTrimRight = endTrimRight
                        };
                    }
                    
                    // Not endmacro, so rewind to {% and parse the tag as a nested statement.
                    _position = savePos; // Reset position to parse normally
                }

                var stmt = ParseStatement();
                if (stmt != null)
                {
                    body.Add(stmt);
                }
            }

            // The tokens ran out before endmacro; the error points at the opening macro tag.
            throw new JinjaParseException("Unclosed macro block", start.Line, start.Column);
        }

        /// <summary>
        /// End of input is judged by position alone, not by an Eof token, which ParseStatement
        /// handles separately.
        /// </summary>
        private bool IsAtEnd()
        {
            return _position >= _tokens.Count;
        }

        /// <summary>
        /// Returns null past the end instead of throwing, which is why callers compare through ?.
        /// and treat null as no match.
        /// </summary>
        private Token? Current()
        {
            return IsAtEnd() ? null : _tokens[_position];
        }

        /// <summary>
        /// Looks offset tokens ahead of the cursor without moving it, and returns null when that
        /// lies past the end. ParseCall and ParseFilter use Peek(1) to spot `name =`.
        /// </summary>
        private Token? Peek(int offset = 1)
        {
            var position = _position + offset;
            return position < _tokens.Count ? _tokens[position] : null;
        }

        /// <summary>
        /// Returns the token just stepped over. At end of input the cursor stays where it is, and
        /// the last token in the list is returned again.
        /// </summary>
        private Token Advance()
        {
            if (!IsAtEnd())
            {
                _position++;
            }
            return _tokens[_position - 1];
        }

        /// <summary>
        /// Steps past the current token and returns it if it has the expected type. When an
        /// Identifier is required, a block, set or filter keyword is accepted instead: a new
        /// Identifier token with the same text, position, length and source name is returned, and
        /// the cursor moves on. This lets such words serve as attribute names, filter names and set
        /// targets. Any other mismatch is logged and throws at the token's position, or at 0,0 at
        /// end of input.
        /// </summary>
        private Token Consume(TokenType type)
        {
            var token = Current();
            if (token == null || token.Type != type)
            {
                _environment.Configuration.Log?.Debug($"Consume error: Expected {type} but got {token?.Type.ToString() ?? "end of input"} with value '{token?.GetStringValue() ?? "null"}'");
                // Special case for keywords in incorrect context
                if (token != null)
                {
                    // Context-aware keywords like 'block', 'set', 'filter' when expected as identifiers
                    if (type == TokenType.Identifier && 
                        (token.Type == TokenType.Block || token.Type == TokenType.Set || token.Type == TokenType.Filter))
                    {
                        _environment.Configuration.Log?.Debug($"Converting context-aware keyword '{token.GetStringValue()}' to Identifier");
                        // Only the returned copy has the Identifier type. The entry in _tokens
                        // keeps its keyword type, so a rewind and reparse sees the keyword again.
                        var identifierToken = new Token(
                            TokenType.Identifier, 
                            token.GetStringValue(), 
                            token.Line, 
                            token.Column, 
                            token.Position, 
                            token.Length,
                            token.SourceName);
                        Advance(); // Move past the current token
                        return identifierToken;
                    }
                }
                
                throw new JinjaParseException(
                    $"Expected {type} but got {token?.Type.ToString() ?? "end of input"}",
                    token?.Line ?? 0,
                    token?.Column ?? 0);
            }
            return Advance();
        }

        /// <summary>
        /// Includes In and Not, so that `in` and the `not` of `not in` enter ParseComparison's
        /// loop; `is` is checked separately there.
        /// </summary>
        private static bool IsComparisonOperator(TokenType? type)
        {
            return type.HasValue && (
                type == TokenType.Equal ||
                type == TokenType.NotEqual ||
                type == TokenType.Less ||
                type == TokenType.Greater ||
                type == TokenType.LessEqual ||
                type == TokenType.GreaterEqual ||
                type == TokenType.In ||
                type == TokenType.Not  // For "not in" pattern
            );
        }

        /// <summary>
        /// Only Plus and Minus; Tilde is handled one level up by ParseConcat.
        /// </summary>
        private static bool IsAdditiveOperator(TokenType? type)
        {
            return type.HasValue && (type == TokenType.Plus || type == TokenType.Minus);
        }

        /// <summary>
        /// The operators taken by ParseMultiplicative's loop, all at one precedence level.
        /// </summary>
        private static bool IsMultiplicativeOperator(TokenType? type)
        {
            return type.HasValue && (
                type == TokenType.Multiply ||
                type == TokenType.Divide ||
                type == TokenType.IntDivide ||
                type == TokenType.Modulo
            );
        }
    }
}
