/*
 * Passed by value, so copies share only the GameObject and string references.
 */
using UnityEngine;


//用来的那个界面传到另一个界面的参数
public struct SendInfo{
	public CardStyle  cardstyle;
    //待发的字符串
    public string sendString;
    public bool isActive;// 是否active；
    public GameObject selectOne;
}
