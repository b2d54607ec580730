using System;
using QUT.Gppg;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace GuideExp
{
[GeneratedCodeAttribute("Gardens Point Parser Generator", "1.5.2")]
public class Parser: ShiftReduceParser<ValueType, LexLocation>
{
  private GuideExp.Absyn.Exp YY_RESULT_Exp_ = null;
  private GuideExp.Absyn.IdentList YY_RESULT_IdentList_ = null;
  private GuideExp.Absyn.NonEmptyIdentList YY_RESULT_NonEmptyIdentList_ = null;
  private GuideExp.Absyn.SelectorList YY_RESULT_SelectorList_ = null;
  private GuideExp.Absyn.ExpList YY_RESULT_ExpList_ = null;

#pragma warning disable 162, 219
  public Parser(Scanner s) : base(s) {}

    private static Dictionary<int, string> aliases;
  private static Rule[] rules = new Rule[48];
  private static State[] states = new State[79];
  private static string[] nonTerms = new string[] {"Exp", "IdentList", "NonEmptyIdentList", 
      "SelectorList", "ExpList", "$accept", "Exp1", "Exp2", "Exp3", "Exp4", "Exp5", "Exp6", 
      "Exp7", "Exp8", "Exp9", };

  static Parser() {
    states[0] = new State(new int[]{4,3,21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-1,1,-7,37,-8,38,-9,39,-10,63,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[1] = new State(new int[]{3,2});
    states[2] = new State(-1);
    states[3] = new State(new int[]{5,4});
    states[4] = new State(new int[]{31,76,6,-38},new int[]{-2,5,-3,75});
    states[5] = new State(new int[]{6,6});
    states[6] = new State(new int[]{7,7});
    states[7] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-7,8,-8,38,-9,39,-10,63,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[8] = new State(new int[]{8,9,3,-2,23,-2,6,-2});
    states[9] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-8,10,-9,39,-10,63,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[10] = new State(new int[]{9,11,8,-4,3,-4,23,-4,6,-4});
    states[11] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-9,12,-10,63,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[12] = new State(new int[]{10,13,11,40,9,-6,8,-6,3,-6,23,-6,6,-6});
    states[13] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-10,14,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[14] = new State(new int[]{12,15,13,42,14,64,15,70,10,-8,11,-8,9,-8,8,-8,3,-8,23,-8,6,-8});
    states[15] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-11,16,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[16] = new State(new int[]{16,17,17,44,12,-11,13,-11,14,-11,15,-11,10,-11,11,-11,9,-11,8,-11,3,-11,23,-11,6,-11});
    states[17] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-12,18,-13,69,-14,21,-15,26,-4,51});
    states[18] = new State(new int[]{18,19,19,46,20,67,16,-16,17,-16,12,-16,13,-16,14,-16,15,-16,10,-16,11,-16,9,-16,8,-16,3,-16,23,-16,6,-16});
    states[19] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-13,20,-14,21,-15,26,-4,51});
    states[20] = new State(-19);
    states[21] = new State(-37);
    states[22] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-13,23,-14,21,-15,26,-4,51});
    states[23] = new State(-23);
    states[24] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-13,25,-14,21,-15,26,-4,51});
    states[25] = new State(-24);
    states[26] = new State(-25);
    states[27] = new State(-26);
    states[28] = new State(-27);
    states[29] = new State(-28);
    states[30] = new State(new int[]{5,31,24,73,18,-29,19,-29,20,-29,16,-29,17,-29,12,-29,13,-29,14,-29,15,-29,10,-29,11,-29,9,-29,8,-29,3,-29,23,-29,6,-29});
    states[31] = new State(new int[]{4,3,21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54,6,-45},new int[]{-5,32,-1,34,-7,37,-8,38,-9,39,-10,63,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[32] = new State(new int[]{6,33});
    states[33] = new State(-30);
    states[34] = new State(new int[]{23,35,6,-46});
    states[35] = new State(new int[]{4,3,21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54,6,-45},new int[]{-5,36,-1,34,-7,37,-8,38,-9,39,-10,63,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[36] = new State(-47);
    states[37] = new State(new int[]{8,9,3,-3,23,-3,6,-3});
    states[38] = new State(new int[]{9,11,8,-5,3,-5,23,-5,6,-5});
    states[39] = new State(new int[]{10,13,11,40,9,-7,8,-7,3,-7,23,-7,6,-7});
    states[40] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-10,41,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[41] = new State(new int[]{12,15,13,42,14,64,15,70,10,-9,11,-9,9,-9,8,-9,3,-9,23,-9,6,-9});
    states[42] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-11,43,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[43] = new State(new int[]{16,17,17,44,12,-12,13,-12,14,-12,15,-12,10,-12,11,-12,9,-12,8,-12,3,-12,23,-12,6,-12});
    states[44] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-12,45,-13,69,-14,21,-15,26,-4,51});
    states[45] = new State(new int[]{18,19,19,46,20,67,16,-17,17,-17,12,-17,13,-17,14,-17,15,-17,10,-17,11,-17,9,-17,8,-17,3,-17,23,-17,6,-17});
    states[46] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-13,47,-14,21,-15,26,-4,51});
    states[47] = new State(-20);
    states[48] = new State(-31);
    states[49] = new State(-32);
    states[50] = new State(-33);
    states[51] = new State(new int[]{24,52,18,-34,19,-34,20,-34,16,-34,17,-34,12,-34,13,-34,14,-34,15,-34,10,-34,11,-34,9,-34,8,-34,3,-34,23,-34,6,-34});
    states[52] = new State(new int[]{31,53});
    states[53] = new State(-44);
    states[54] = new State(new int[]{4,3,21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-1,55,-7,37,-8,38,-9,39,-10,63,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[55] = new State(new int[]{6,56});
    states[56] = new State(new int[]{24,57,22,59,18,-36,19,-36,20,-36,16,-36,17,-36,12,-36,13,-36,14,-36,15,-36,10,-36,11,-36,9,-36,8,-36,3,-36,23,-36,6,-36});
    states[57] = new State(new int[]{31,58});
    states[58] = new State(-43);
    states[59] = new State(new int[]{5,60});
    states[60] = new State(new int[]{4,3,21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54,6,-45},new int[]{-5,61,-1,34,-7,37,-8,38,-9,39,-10,63,-11,72,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[61] = new State(new int[]{6,62});
    states[62] = new State(-35);
    states[63] = new State(new int[]{12,15,13,42,14,64,15,70,10,-10,11,-10,9,-10,8,-10,3,-10,23,-10,6,-10});
    states[64] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-11,65,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[65] = new State(new int[]{16,17,17,44,12,-13,13,-13,14,-13,15,-13,10,-13,11,-13,9,-13,8,-13,3,-13,23,-13,6,-13});
    states[66] = new State(new int[]{18,19,19,46,20,67,16,-18,17,-18,12,-18,13,-18,14,-18,15,-18,10,-18,11,-18,9,-18,8,-18,3,-18,23,-18,6,-18});
    states[67] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-13,68,-14,21,-15,26,-4,51});
    states[68] = new State(-21);
    states[69] = new State(-22);
    states[70] = new State(new int[]{21,22,17,24,29,27,30,28,28,29,31,30,25,48,26,49,27,50,5,54},new int[]{-11,71,-12,66,-13,69,-14,21,-15,26,-4,51});
    states[71] = new State(new int[]{16,17,17,44,12,-14,13,-14,14,-14,15,-14,10,-14,11,-14,9,-14,8,-14,3,-14,23,-14,6,-14});
    states[72] = new State(new int[]{16,17,17,44,12,-15,13,-15,14,-15,15,-15,10,-15,11,-15,9,-15,8,-15,3,-15,23,-15,6,-15});
    states[73] = new State(new int[]{31,74});
    states[74] = new State(-42);
    states[75] = new State(-39);
    states[76] = new State(new int[]{23,77,6,-40});
    states[77] = new State(new int[]{31,76},new int[]{-3,78});
    states[78] = new State(-41);

    for (int sNo = 0; sNo < states.Length; sNo++) states[sNo].number = sNo;

    rules[1] = new Rule(-6, new int[]{-1,3});
    rules[2] = new Rule(-1, new int[]{4,5,-2,6,7,-7});
    rules[3] = new Rule(-1, new int[]{-7});
    rules[4] = new Rule(-7, new int[]{-7,8,-8});
    rules[5] = new Rule(-7, new int[]{-8});
    rules[6] = new Rule(-8, new int[]{-8,9,-9});
    rules[7] = new Rule(-8, new int[]{-9});
    rules[8] = new Rule(-9, new int[]{-9,10,-10});
    rules[9] = new Rule(-9, new int[]{-9,11,-10});
    rules[10] = new Rule(-9, new int[]{-10});
    rules[11] = new Rule(-10, new int[]{-10,12,-11});
    rules[12] = new Rule(-10, new int[]{-10,13,-11});
    rules[13] = new Rule(-10, new int[]{-10,14,-11});
    rules[14] = new Rule(-10, new int[]{-10,15,-11});
    rules[15] = new Rule(-10, new int[]{-11});
    rules[16] = new Rule(-11, new int[]{-11,16,-12});
    rules[17] = new Rule(-11, new int[]{-11,17,-12});
    rules[18] = new Rule(-11, new int[]{-12});
    rules[19] = new Rule(-12, new int[]{-12,18,-13});
    rules[20] = new Rule(-12, new int[]{-12,19,-13});
    rules[21] = new Rule(-12, new int[]{-12,20,-13});
    rules[22] = new Rule(-12, new int[]{-13});
    rules[23] = new Rule(-14, new int[]{21,-13});
    rules[24] = new Rule(-14, new int[]{17,-13});
    rules[25] = new Rule(-14, new int[]{-15});
    rules[26] = new Rule(-15, new int[]{29});
    rules[27] = new Rule(-15, new int[]{30});
    rules[28] = new Rule(-15, new int[]{28});
    rules[29] = new Rule(-15, new int[]{31});
    rules[30] = new Rule(-15, new int[]{31,5,-5,6});
    rules[31] = new Rule(-15, new int[]{25});
    rules[32] = new Rule(-15, new int[]{26});
    rules[33] = new Rule(-15, new int[]{27});
    rules[34] = new Rule(-15, new int[]{-4});
    rules[35] = new Rule(-15, new int[]{5,-1,6,22,5,-5,6});
    rules[36] = new Rule(-15, new int[]{5,-1,6});
    rules[37] = new Rule(-13, new int[]{-14});
    rules[38] = new Rule(-2, new int[]{});
    rules[39] = new Rule(-2, new int[]{-3});
    rules[40] = new Rule(-3, new int[]{31});
    rules[41] = new Rule(-3, new int[]{31,23,-3});
    rules[42] = new Rule(-4, new int[]{31,24,31});
    rules[43] = new Rule(-4, new int[]{5,-1,6,24,31});
    rules[44] = new Rule(-4, new int[]{-4,24,31});
    rules[45] = new Rule(-5, new int[]{});
    rules[46] = new Rule(-5, new int[]{-1});
    rules[47] = new Rule(-5, new int[]{-1,23,-5});
  }

  public GuideExp.Absyn.Exp ParseExp() {
    if (Parse()) return YY_RESULT_Exp_;
    else throw new System.Exception("Could not parse input stream!");
  }
  public GuideExp.Absyn.IdentList ParseIdentList() {
    if (Parse()) return YY_RESULT_IdentList_;
    else throw new System.Exception("Could not parse input stream!");
  }
  public GuideExp.Absyn.NonEmptyIdentList ParseNonEmptyIdentList() {
    if (Parse()) return YY_RESULT_NonEmptyIdentList_;
    else throw new System.Exception("Could not parse input stream!");
  }
  public GuideExp.Absyn.SelectorList ParseSelectorList() {
    if (Parse()) return YY_RESULT_SelectorList_;
    else throw new System.Exception("Could not parse input stream!");
  }
  public GuideExp.Absyn.ExpList ParseExpList() {
    if (Parse()) return YY_RESULT_ExpList_;
    else throw new System.Exception("Could not parse input stream!");
  }

  protected override void Initialize() {
    this.InitSpecialTokens((int)Tokens.error, (int)Tokens.EOF);
    this.InitStates(states);
    this.InitRules(rules);
    this.InitNonTerminals(nonTerms);
  }

  protected override void DoAction(int action)
  {
    switch (action)
    {
      case 2: // Exp -> LAMBDA '(' IdentList ')' '=>' Exp1
{
                      CurrentSemanticValue.exp_ = new GuideExp.Absyn.ELambda(((ValueType)(ValueStack[ValueStack.Depth-4])).identlist_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_);
                      YY_RESULT_Exp_ = CurrentSemanticValue.exp_;
                    }
        break;
      case 3: // Exp -> Exp1
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_;
                      YY_RESULT_Exp_ = CurrentSemanticValue.exp_;
                    }
        break;
      case 4: // Exp1 -> Exp1 '|' Exp2
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EOr(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 5: // Exp1 -> Exp2
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_; }
        break;
      case 6: // Exp2 -> Exp2 '&' Exp3
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EAnd(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 7: // Exp2 -> Exp3
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_; }
        break;
      case 8: // Exp3 -> Exp3 '==' Exp4
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EEqual(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 9: // Exp3 -> Exp3 '!=' Exp4
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EInEqual(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 10: // Exp3 -> Exp4
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_; }
        break;
      case 11: // Exp4 -> Exp4 '<' Exp5
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.ELess(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 12: // Exp4 -> Exp4 '<=' Exp5
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.ELessEq(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 13: // Exp4 -> Exp4 '>' Exp5
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EGt(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 14: // Exp4 -> Exp4 '>=' Exp5
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EGtEq(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 15: // Exp4 -> Exp5
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_; }
        break;
      case 16: // Exp5 -> Exp5 '+' Exp6
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EAdd(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 17: // Exp5 -> Exp5 '-' Exp6
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.ESub(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 18: // Exp5 -> Exp6
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_; }
        break;
      case 19: // Exp6 -> Exp6 '*' Exp7
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EMul(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 20: // Exp6 -> Exp6 '/' Exp7
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EDiv(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 21: // Exp6 -> Exp6 '%' Exp7
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.ERemainder(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 22: // Exp6 -> Exp7
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_; }
        break;
      case 23: // Exp8 -> '!' Exp7
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.ENot(((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 24: // Exp8 -> '-' Exp7
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.ENeg(((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 25: // Exp8 -> Exp9
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_; }
        break;
      case 26: // Exp9 -> Integer
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EInt(((ValueType)(ValueStack[ValueStack.Depth-1])).int_); }
        break;
      case 27: // Exp9 -> Double
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EDouble(((ValueType)(ValueStack[ValueStack.Depth-1])).double_); }
        break;
      case 28: // Exp9 -> String
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EStr(((ValueType)(ValueStack[ValueStack.Depth-1])).string_); }
        break;
      case 29: // Exp9 -> Ident
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EAtom(((ValueType)(ValueStack[ValueStack.Depth-1])).string_); }
        break;
      case 30: // Exp9 -> Ident '(' ExpList ')'
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.ECall(((ValueType)(ValueStack[ValueStack.Depth-4])).string_, ((ValueType)(ValueStack[ValueStack.Depth-2])).explist_); }
        break;
      case 31: // Exp9 -> EnumExp
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EEnum(((ValueType)(ValueStack[ValueStack.Depth-1])).enumvalue_); }
        break;
      case 32: // Exp9 -> TRUE
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.ETrueLit(((ValueType)(ValueStack[ValueStack.Depth-1])).truevalue_); }
        break;
      case 33: // Exp9 -> FALSE
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EFalseLit(((ValueType)(ValueStack[ValueStack.Depth-1])).falsevalue_); }
        break;
      case 34: // Exp9 -> SelectorList
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EProjList(((ValueType)(ValueStack[ValueStack.Depth-1])).selectorlist_); }
        break;
      case 35:
{ CurrentSemanticValue.exp_ = new GuideExp.Absyn.EComplexCall(((ValueType)(ValueStack[ValueStack.Depth-6])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-2])).explist_); }
        break;
      case 36: // Exp9 -> '(' Exp ')'
{ CurrentSemanticValue.exp_ =  ((ValueType)(ValueStack[ValueStack.Depth-2])).exp_; }
        break;
      case 37: // Exp7 -> Exp8
{ CurrentSemanticValue.exp_ = ((ValueType)(ValueStack[ValueStack.Depth-1])).exp_; }
        break;
      case 38: // IdentList -> /* empty */
{ CurrentSemanticValue.identlist_ = new GuideExp.Absyn.NilIdentList(); }
        break;
      case 39: // IdentList -> NonEmptyIdentList
{ CurrentSemanticValue.identlist_ = new GuideExp.Absyn.OneMoreIdentList(((ValueType)(ValueStack[ValueStack.Depth-1])).nonemptyidentlist_); }
        break;
      case 40: // NonEmptyIdentList -> Ident
{ CurrentSemanticValue.nonemptyidentlist_ = new GuideExp.Absyn.OneIdentList(((ValueType)(ValueStack[ValueStack.Depth-1])).string_); }
        break;
      case 41: // NonEmptyIdentList -> Ident ',' NonEmptyIdentList
{ CurrentSemanticValue.nonemptyidentlist_ = new GuideExp.Absyn.ConstIdentList(((ValueType)(ValueStack[ValueStack.Depth-3])).string_, ((ValueType)(ValueStack[ValueStack.Depth-1])).nonemptyidentlist_); }
        break;
      case 42: // SelectorList -> Ident '.' Ident
{ CurrentSemanticValue.selectorlist_ = new GuideExp.Absyn.BasicProjList(((ValueType)(ValueStack[ValueStack.Depth-3])).string_, ((ValueType)(ValueStack[ValueStack.Depth-1])).string_); }
        break;
      case 43: // SelectorList -> '(' Exp ')' '.' Ident
{ CurrentSemanticValue.selectorlist_ = new GuideExp.Absyn.ExpProjList(((ValueType)(ValueStack[ValueStack.Depth-4])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).string_); }
        break;
      case 44: // SelectorList -> SelectorList '.' Ident
{ CurrentSemanticValue.selectorlist_ = new GuideExp.Absyn.ConsProjList(((ValueType)(ValueStack[ValueStack.Depth-3])).selectorlist_, ((ValueType)(ValueStack[ValueStack.Depth-1])).string_); }
        break;
      case 45: // ExpList -> /* empty */
{ CurrentSemanticValue.explist_ = new GuideExp.Absyn.NilExpList(); }
        break;
      case 46: // ExpList -> Exp
{ CurrentSemanticValue.explist_ = new GuideExp.Absyn.OneExpList(((ValueType)(ValueStack[ValueStack.Depth-1])).exp_); }
        break;
      case 47: // ExpList -> Exp ',' ExpList
{ CurrentSemanticValue.explist_ = new GuideExp.Absyn.ConsExpList(((ValueType)(ValueStack[ValueStack.Depth-3])).exp_, ((ValueType)(ValueStack[ValueStack.Depth-1])).explist_); }
        break;
    }
  }

  protected override string TerminalToString(int terminal)
  {
    if (aliases != null && aliases.ContainsKey(terminal))
        return aliases[terminal];
    else if (((Tokens)terminal).ToString() != terminal.ToString(CultureInfo.InvariantCulture))
        return ((Tokens)terminal).ToString();
    else
        return CharToString((char)terminal);
  }
}
#pragma warning restore 162, 219
}
