/// <summary>
/// Kind of one animation event of a model clip (PGAni): an effect on the model's own node, a
/// camera shake, a bullet (straight or on one of two arcs), an effect on the target, or the
/// moment the target's damage number shows.
/// </summary>
public enum WiEffectType
{
    F_MODEL = 1,
    SHAKE,
    S_BULLET_L,
    S_BULLET_P,
    S_BULLET_P2,
    T_EFFECT,
    T_WORD
}
