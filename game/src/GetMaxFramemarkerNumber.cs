/*
 * Static marker limit, current count and recognition flag, shared across scripts.
 */
using UnityEngine;

public class GetMaxFramemarkerNumber
{
	public static int maxFramemarkerNumber = 1;
	public static int currentFramemarkerNumber = 0;
	public static bool updateflag;//是否允许识别
}
