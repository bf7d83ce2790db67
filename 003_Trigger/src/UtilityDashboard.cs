/*
 * Maps a score to a chart axis value through fixed bands. Both methods use the same band edges but
 * return different numbers, with 10 as the fallback.
 */
namespace Trigger
{
    using Trigger;

    public static class UtilityDashboard
    {
        public static int SetYAxisScore(int score)
        {
            // The bands do not overlap and are tested from the top down: 36 falls in 35 to 39 and
            // returns 37, while 101, 0 to 9 and -47 to -1 match no band and return 10.
            switch (score)
            {
                case var sc when (45 <= sc && sc <= 100):
                    return 45;

                case var sc when (40 <= sc && sc < 45):
                    return 40;

                case var sc when (35 <= sc && sc < 40):
                    return 37;

                case var sc when (31 <= sc && sc < 35):
                    return 33;

                case var sc when (25 <= sc && sc < 31):
                    return 30;

                case var sc when (21 <= sc && sc < 25):
                    return 27;

                case var sc when (19 <= sc && sc < 21):
                    return 23;

                case var sc when (14 <= sc && sc < 19):
                    return 20;

                case var sc when (10 <= sc && sc < 14):
                    return 15;

                // Any score of -48 or below returns 50 here, above the top band's 45.
                case var sc when (sc <= -48):
                    return 50;
            }

            return 10;
        }

        public static int SetYAxisAllGrade(int score)
        {
            // Same bands as above, but 36 returns 40 here. A score of -48 or below returns 55, and
            // unmatched scores return 10, the same as the 10 to 13 band.
            switch (score)
            {
                case var sc when (45 <= sc && sc <= 100):
                    return 50;

                case var sc when (40 <= sc && sc < 45):
                    return 45;

                case var sc when (35 <= sc && sc < 40):
                    return 40;

                case var sc when (31 <= sc && sc < 35):
                    return 35;

                case var sc when (25 <= sc && sc < 31):
                    return 30;

                case var sc when (21 <= sc && sc < 25):
                    return 25;

                case var sc when (19 <= sc && sc < 21):
                    return 20;

                case var sc when (14 <= sc && sc < 19):
                    return 15;

                case var sc when (10 <= sc && sc < 14):
                    return 10;

                case var sc when (sc <= -48):
                    return 55;
            }

            return 10;
        }
    }
}
