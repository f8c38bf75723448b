/*
 * The two public fields are set by the constructor and stay writable afterwards.
 */
using System;
using UnityEngine;
//消息类型，index是消息编号，funcname是对应的函数 
public class FightMsg
{
	public int Index;
	public string FuncName;
	public FightMsg(int index, string funcname) {
		Index = index;
		FuncName = funcname;
	}
}
