using System;

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// The set of constant node types used in the parse tree
    /// </summary>
    internal enum UCparserConstants
    {
        // Normal tokens
        LEFT_PAREN = 1001,
        /// <summary>
        /// Every value here is explicit, so reordering members changes no numbers. Two members
        /// given the same number could no longer be told apart.
        /// </summary>
        RIGHT_PAREN = 1002,
        NUMBER = 1003,
        TEXT = 1004,
        WHITESPACE = 1005,

        // Special operators
        OP_DOT = 1006,

        // Comparison operators
        OP_EQUAL = 1007,
        OP_GT = 1008,
        OP_LT = 1009,
        OP_GE = 1010,
        OP_LE = 1011,
        OP_NE = 1012,
        /// <summary>
        /// This has its own value, separate from OP_NE, so a check for one not-equal token does not
        /// match the other.
        /// </summary>
        OP_ALT_NE = 1013,

        // Concat operator
        OP_CONCAT = 1014,

        // Additive operators
        OP_PLUS = 1015,
        /// <summary>
        /// There is no separate unary token here, so a leading sign and a binary operator share
        /// this value. Whether it means negation or subtraction depends on where it sits.
        /// </summary>
        OP_MINUS = 1016,

        // Mult operators
        OP_TIMES = 1017,
        OP_DIV = 1018,

        // Expon operator
        OP_EXPON = 1019,

        // Postfix operators
        OP_PERCENT = 1020,

        // Other terminals
        ARG_SEP = 1021,
        RANGE_SEP = 1022,
        REFERENCE = 1023,
        QUOTED_STRING = 1024,

        // Grammar productions
        FORMULA = 2001,
        /// <summary>
        /// Grammar productions start at 2001, apart from the token values in the 1000s, so a node
        /// type alone tells a production from a terminal. New members should keep that split and
        /// take an unused number.
        /// </summary>
        COMPARISON_OP = 2002,
        COMPARISON_TERM = 2003,

        CONCAT_OP = 2004,
        CONCAT_TERM = 2005,

        ADDITIVE_OP = 2006,
        ADDITIVE_TERM = 2007,

        MULT_OP = 2008,
        MULT_TERM = 2009,

        EXPON_OP = 2010,
        POSTFIX_OP = 2011,
        EXPON_TERM = 2012,

        PREFIX_OP = 2013,
        POSTFIX_TERM = 2014,

        CONSTANT = 2015,
        TERM = 2016,

        RANGE = 2017,

        FUNC_ID = 2018,
        FUNC_ARGS = 2019,
        FUNC_ARG = 2020,
        FUNCTION = 2021
    }
}

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// The Token form for parse trees.
    /// </summary>
    internal enum UltraCalcFormulaTokenType
    {
        // Value.
        eValue,
        /// <summary>
        /// Values are implicit: eValue is 0, eFunction 1 and eNull 2. A field left at its default
        /// therefore reads as eValue, not eNull.
        /// </summary>
        eFunction,
        eNull
    }
}

namespace Infragistics.Win.CalcEngine
{
    /// <summary>
    /// Provides values for identifying operator functions in UltraCalcManager expression syntax.
    /// </summary>
    /// <remarks>
    /// <p class="body">Use the identifiers of the <b>UltraCalcOperatorFunction</b> enumeration with the following functions: <see cref="UltraCalcFormula.FunctionIsParsed">FunctionIsParsed</see>, 
    /// <see cref="UltraCalcFormula.FunctionIsExecuted"/>.</p>
    /// </remarks>
    public enum UltraCalcOperatorFunction
    {
        /// <summary>
        /// Identifies the addition operator as the Add function.
        /// </summary>
        Add,

        /// <summary>
        /// Identifies the subtraction operator as the Subtract function.
        /// </summary>
        Subtract,

        /// <summary>
        /// Identifies the multiplication operator as the Multiply function.
        /// </summary>
        Multiply,

        /// <summary>
        /// Identifies the division operator as the Divide function.
        /// </summary>
        Divide,

        /// <summary>
        /// Identifies the equals operator as the Equal function.
        /// </summary>
        Equal,

        /// <summary>
        /// Identifies the not equal operator as the NotEqual function.
        /// </summary>
        NotEqual,

        /// <summary>
        /// Identifies the more then or equal operator as the GreaterThanOrEqual function.
        /// </summary>
        GreaterThanOrEqual,

        /// <summary>
        /// Identifies the greater than operator as the GreaterThan function.
        /// </summary>
        GreaterThan,

        /// <summary>
        /// Identifies the less than or equal operator as the LessThanOrEqual function.
        /// </summary>
        LessThanOrEqual,

        /// <summary>
        /// Identifies the less than operator as the LessThan function.
        /// </summary>
        LessThan,

        /// <summary>
        /// Identifies the string concatenation operator as the Concatenate function.
        /// </summary>
        Concatenate,

        /// <summary>
        /// Identifies the exponent operator as the Exponent function.
        /// </summary>
        Exponent,

        /// <summary>
        /// Identifies the percent operator as the Percent function.
        /// </summary>
        Percent,

        /// <summary>
        /// Identifies the unary minus operator as the UnaryMinus function.
        /// </summary>
        UnaryMinus,

        /// <summary>
        /// Identifies the unary plus operator as the UnaryPlus function.
        /// </summary>
        UnaryPlus
    }
}
