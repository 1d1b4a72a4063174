/// <summary>
/// Sixteen string constants: eleven achievement ids, three leaderboard ids and two event ids, each
/// named with an achievement_, leaderboard_ or event_ prefix. The values are upper-case strings
/// ending in _ID, most of them the constant's own name in capitals. Because they are const, callers
/// get the values copied in at compile time, so changing one means rebuilding the callers.
/// </summary>
public static class thegymnastRessources
{
	public const string achievement_double_fracture = "ACHIEVEMENT_DOUBLE_FRACTURE_ID";
	public const string achievement_cest_dur_la_gym_ = "ACHIEVEMENT_CEST_DUR_LA_GYM_ID";
	public const string achievement_challenge_30 = "ACHIEVEMENT_CHALLENGE_30_ID";
	public const string leaderboard_trempoline = "LEADERBOARD_TREMPOLINE_ID";
	public const string event_salto = "EVENT_SALTO_ID";
	public const string leaderboard_sol = "LEADERBOARD_SOL_ID";
	public const string achievement_challenge_20 = "ACHIEVEMENT_CHALLENGE_20_ID";
	public const string achievement_challenge_10 = "ACHIEVEMENT_CHALLENGE_10_ID";
	public const string achievement_cest_parfait = "ACHIEVEMENT_CEST_PARFAIT_ID";
	public const string achievement_mode_challenge_termin = "ACHIEVEMENT_MODE_CHALLENGE_TERMIN_ID";
	public const string leaderboard_saut = "LEADERBOARD_SAUT_ID";
	public const string achievement_ae = "ACHIEVEMENT_AE_ID";
	public const string achievement_challenge_50 = "ACHIEVEMENT_CHALLENGE_50_ID";
	public const string event_vrille = "EVENT_VRILLE_ID";
	public const string achievement_challenge_40 = "ACHIEVEMENT_CHALLENGE_40_ID";
	public const string achievement_cest_bon_jarrte_cest_trop_dur_la_gym = "ACHIEVEMENT_CEST_BON_JARRTE_ID";
}
