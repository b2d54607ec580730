/*
 * Three IComparer<View> orderings for sorting views, each exposed as a shared static instance. The
 * first two sort ascending by MinDepth, so views with lower depth come first; the third sorts
 * descending by LevelPriority.
 */
using System.Collections;
using System.Collections.Generic;

namespace GameFramework
{
    public class CompareBaseView : IComparer<View>
    {
        public static CompareBaseView instance = new CompareBaseView();
        
        public int Compare(View left, View right)
        {
            // Example: MinDepth 3 and 7 give -4, so the depth-3 view sorts first.
            return left.MinDepth - right.MinDepth;
        }


    }

    public class CompareSubViews : IComparer<View>
    {
        public static CompareSubViews instance = new CompareSubViews();

        public int Compare(View left, View right)
        {
            return left.MinDepth - right.MinDepth;
        }
    }

    public class ComparePopupSequenceViews : IComparer<View>
    {
        public static ComparePopupSequenceViews instance = new ComparePopupSequenceViews();

        public int Compare(View left, View right)
        {
            // The operands are reversed to sort in descending order: priorities 5 and 2 give -3,
            // which places the view with priority 5 first.
            return right.LevelPriority - left.LevelPriority;
        }
    }
}
