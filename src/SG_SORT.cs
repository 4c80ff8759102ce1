/// <summary>
/// Action indices a player sends in G_ACTION_INFO.mIndex. Each is the number of the motion
/// handler A_### that plays it; the per-weapon entries follow each other (weapon 1, 2, 3).
/// </summary>
public enum SG_SORT
{
    READY_STAND = 3,
    READY_ATTACK_1_FOR_MELEE = 7,
    READY_MOVE_ATTACK_1_FOR_MELEE = 16,
    READY_MOVE_ATTACK_2_FOR_MELEE = 17,
    READY_MOVE_ATTACK_3_FOR_MELEE = 18,
    READY_MOVE_ATTACK_1_FOR_BOW = 20,
    READY_MOVE_ATTACK_2_FOR_BOW = 21,
    READY_MOVE_ATTACK_3_FOR_BOW = 22,
    READY_MOVE_ATTACK_1_FOR_WAND = 24,
    READY_MOVE_ATTACK_2_FOR_WAND = 25,
    READY_MOVE_ATTACK_3_FOR_WAND = 26,
    READY_SITDOWN_MAINTAIN_START = 42,
    READY_STAND_FROM_SITDOWN = 44,
    READY_DRINK = 46,
    READY_GREET_MAINTAIN_START = 48,
    READY_CHEER_MAINTAIN_START = 34,
    READY_CHARGESIGN_MAINTAIN_START = 58,
    STAND_JUMP_START = 97,
}
