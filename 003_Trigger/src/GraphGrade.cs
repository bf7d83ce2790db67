/*
 * Grade codes as display strings: A, B and C each with plus and minus forms, plus IP and RP,
 * eleven values in all; the symbols are part of each value.
 */
namespace Trigger
{
    public static class GraphGrade
    {
        public const string A = "A";
        public const string APlus = "A+";
        public const string AMinus = "A-";
        public const string B = "B";
        public const string BPlus = "B+";
        public const string BMinus = "B-";
        public const string C = "C";
        public const string CPlus = "C+";
        public const string CMinus = "C-";
        public const string IP = "IP";
        public const string RP = "RP";
    }
}
