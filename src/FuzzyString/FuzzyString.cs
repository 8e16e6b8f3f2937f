/*
 * Comparison options, one per distance or similarity measure plus a case-sensitivity flag, and
 * tolerance levels from Strong to Weak or Manual. Explicit numbers keep each value fixed if
 * members move.
 */
namespace FuzzyString
{
    public enum FuzzyStringComparisonOptions
    {
        UseHammingDistance = 0,
        UseJaccardDistance = 1,
        UseJaroDistance = 2,
        UseJaroWinklerDistance = 3,
        UseLevenshteinDistance = 4,
        UseLongestCommonSubsequence = 5,
        UseLongestCommonSubstring = 6,
        UseNormalizedLevenshteinDistance = 7,
        UseOverlapCoefficient = 8,
        UseRatcliffObershelpSimilarity = 9,
        UseSorensenDiceDistance = 10,
        UseTanimotoCoefficient = 11,
        CaseSensitive = 12
    }

    public enum FuzzyStringComparisonTolerance
    {
        Strong = 0,
        Normal = 1,
        Weak = 2,
        Manual = 3
    }
}
