/*
 * Sets score bounds for grade bands as Lower/Upper member pairs; bands run from CMinus at 10–13 up
 * to APlus at 45–100, with no gaps or overlaps.
 */
namespace Trigger
{
    /// <summary>
    /// Collection of score ranges
    /// </summary>
    public enum Score
    {
        IP = -48,
        APlusLower = 45,
        APlusUpper = 100,
        ALower = 40,
        AUpper = 44,
        AMinusLower = 35,
        AMinusUpper = 39,
        BPlusLower = 31,
        BPlusUpper = 34,
        BLower = 25,
        BUpper = 30,
        BMinusLower = 21,
        BMinusUpper = 24,
        CPlusLower = 19,
        CPlusUpper = 20,
        CLower = 14,
        CUpper = 18,
        CMinusLower = 10,
        CMinusUpper = 13,
        /// <summary>
        /// RP is 9, one below CMinusLower.
        /// </summary>
        RP = 9,
    }
}
