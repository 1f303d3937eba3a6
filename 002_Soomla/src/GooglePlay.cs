/// <summary>
/// Holds achievement identifiers as compile-time string constants, so callers name a field instead
/// of repeating the literal; since constants are inlined, changed values need dependent assemblies
/// recompiled.
/// </summary>
public static class GooglePlay {
        public const string achievement_congrats="ACHIEVEMENT_ID_CONGRATS";

        public const string achievement_upon_the_playground="ACHIEVEMENT_ID_UPON_THE_PLAYGROUND";

        public const string achievement_gfohno="ACHIEVEMENT_ID_GFOHNO";

        public const string achievement_bonnie_illum="ACHIEVEMENT_ID_BONNIE_ILLUM";


        public const string achievement_oh_no="ACHIEVEMENT_ID_OH_NO";

} 
