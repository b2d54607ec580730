/*
 * Holds one parser state: a table of actions keyed by token, a goto table and a default action.
 * The arrays given alternate keys and values, so {5, 12, 7, 3} yields 5 mapping to 12 and 7
 * mapping to 3.
 */
using System.Collections.Generic;


using QUT.Gppg;
using GuideExp;

namespace QUT.Gppg
{
    public class State {
       public int number;
       internal Dictionary<int, int> ParserTable;
       internal Dictionary<int, int> Goto;
       internal int defaultAction;

       public State(int[] actions, int[] goToList) : this(actions) { 
         Goto = new Dictionary<int,int>();
	 // The list is read in pairs, so it must have an even length, and a repeated key makes
	 // Dictionary.Add throw.
	 for (int i = 0; i < goToList.Length; i+=2) {
	   Goto.Add(goToList[i],goToList[i+1]);
	 }
       }

       public State(int[] actions) {
	 ParserTable = new Dictionary<int,int>();
         for (int i = 0; i < actions.Length; i+=2) {
	   ParserTable.Add(actions[i],actions[i+1]);
	 }
       }

       /// <summary>
       /// A state built this way has no ParserTable and keeps only its default action.
       /// </summary>
       public State(int defaultAction) {
	 this.defaultAction = defaultAction;
       }

       public State(int defaultAction, int[] goToList) : this(defaultAction) { 
         Goto = new Dictionary<int,int>();
	 for (int i = 0; i < goToList.Length; i+=2) {
	   Goto.Add(goToList[i],goToList[i+1]);
	 }
       }

    }
}
