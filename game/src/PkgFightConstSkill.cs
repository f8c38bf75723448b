/// <summary>
/// Names nineteen fight skill slots; Skill_1 has underlying value 0 and Skill_19 has 18.
/// </summary>
public enum PkgFightConstSkill
{
    Skill_1,
    Skill_2,
    Skill_3,
    Skill_4,
    Skill_5,
    Skill_6,
    Skill_7,
    Skill_8,
    Skill_9,
    Skill_10,
    Skill_11,
    Skill_12,
    Skill_13,
    Skill_14,
    Skill_15,
    Skill_16,
    Skill_17,
    Skill_18,
    Skill_19,
}
