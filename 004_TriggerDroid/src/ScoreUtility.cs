using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;

namespace Trigger.Droid
{
    public static class ScoreUtility
    {
        /// <summary>
        /// A grade's colour is that of its letter ("B+" and "B-" take B's). The colours are the
        /// barDataColorGrade ones that ManagerDashboardFragment.GetGradeColor maps back to a grade.
        /// </summary>
        public static Color SetGradeColor(string grade)
        {
            return new Color(ContextCompat.GetColor(Application.Context, GradeColorResource(grade)));
        }

        /// <summary>
        /// The rounded score box, tinted with the grade's colour.
        /// </summary>
        public static Drawable SetGradeColorDrawable(string grade)
        {
            var drawable = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.round_layout_border_grey).Mutate();
            drawable.SetTint(SetGradeColor(grade).ToArgb());
            return drawable;
        }

        private static int GradeColorResource(string grade)
        {
            switch ((grade ?? string.Empty).TrimEnd('+', '-'))
            {
                case GraphGrade.A:
                    return Resource.Color.barDataColorGradeA;
                case GraphGrade.B:
                    return Resource.Color.barDataColorGradeB;
                case GraphGrade.C:
                    return Resource.Color.barDataColorGradeC;
                case GraphGrade.IP:
                    return Resource.Color.barDataColorGradeIP;
                default:
                    return Resource.Color.barDataColorGradeRP;
            }
        }

        /// <summary>
        /// The grade of a score (bands of Score) with its full name, e.g. "B+ - Rising Performer".
        /// IP has no full name.
        /// </summary>
        public static string GetScoreSummary(Context context, int score)
        {
            if (score <= (int)Score.IP)
                return GraphGrade.IP;
            if (score < (int)Score.CMinusLower)
                return GraphGrade.RP + " - " + GraphGradeFullName.NotPerforming;
            if (score < (int)Score.CLower)
                return GraphGrade.CMinus + " - " + GraphGradeFullName.UnderPerforming;
            if (score < (int)Score.CPlusLower)
                return GraphGrade.C + " - " + GraphGradeFullName.LowPerformer;
            if (score < (int)Score.BMinusLower)
                return GraphGrade.CPlus + " - " + GraphGradeFullName.LaggingPerformer;
            if (score < (int)Score.BLower)
                return GraphGrade.BMinus + " - " + GraphGradeFullName.ImprovementPerformer;
            if (score < (int)Score.BPlusLower)
                return GraphGrade.B + " - " + GraphGradeFullName.SteadyPerformer;
            if (score < (int)Score.AMinusLower)
                return GraphGrade.BPlus + " - " + GraphGradeFullName.RisingPerformer;
            if (score < (int)Score.ALower)
                return GraphGrade.AMinus + " - " + GraphGradeFullName.CoreContributor;
            if (score < (int)Score.APlusLower)
                return GraphGrade.A + " - " + GraphGradeFullName.LeadingContributor;
            return GraphGrade.APlus + " - " + GraphGradeFullName.ExceptionalContributor;
        }
    }
}
