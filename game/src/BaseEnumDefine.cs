/// <summary>
/// Shared enumerations for card kinds, equipment slots, areas and fight states; unnumbered entries
/// take values from zero in declaration order.
/// </summary>
public enum CardStyle
{
    sprite, // 精灵
    skill,  // 技能
    item,   // 道具
}

/// <summary>
/// Tens digit groups slots: 1x character, 2x style, 3x creature; 36 is unused.
/// </summary>
public enum Equipment_Name
{
    //装备类装备
    //角色类装备   
    Hair = 11,		//发型
    Clothes = 12,		//服饰
    Accessories = 13,		//饰品
    HeadDress = 14,		//头饰
    //风格类装备
    Scene = 21,		//场景 
    //精灵类装备
    //普通部件装备
    FullGear = 30,		//全身装备
    Weapon = 31,		//武器
    UpGear = 32,		//上部装备
    MidGear = 33,		//中部装备
    DownGear = 34,		//下部装备
    BackGear = 35,		//背部装备
    //prefab装备
    SkillChip = 37,
    DefChip = 38,
}

public enum AreaNum
{
    alpha,
    beta,
    ocean,
    volcano,
    klose
}

/// <summary>
/// Explicit values stay fixed if entries are reordered.
/// </summary>
public enum FightState
{
    Idle = 0,     //未战斗 待机状态
    Atk = 1,      //攻击状态
    Skill = 2,    //技能状态
    Def = 3,      //防御状态
    Power = 4,    //充能状态
    Item = 5,     //道具状态
    TabSprite = 6,//选择精灵状态
}
