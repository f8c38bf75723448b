/*
 * Orbits this object around target's up axis from horizontal drags: touch 0 on iPhone or Android,
 * the mouse elsewhere, both read in OnGUI. Each drag step turns pixels moved into whole degrees
 * and applies them only while the running total moveAngle stays strictly between MinAngle and
 * MaxAngle.
 */
using UnityEngine;

public class CamRotateRound : MonoBehaviour {
	public int offectnum =10;
	public int MaxAngle = 90;
	public int MinAngle ;
	public Transform target;
	private Vector2 first=Vector2.zero;
	private Vector2 second = Vector2.zero;//记录拖拽的起点和中点
	private int moveoffest;//移动产生偏差
	private int moveAngle;//总共旋转的角度
	private int offesttemp;
	private Vector2 lastpos;//触摸时上一帧的触摸位置
	void OnGUI(){
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			
			if(Input.touchCount>0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					lastpos = Input.GetTouch(0).position;
					offesttemp = 0;
				}
				
			}
			if(Input.touchCount>0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					// Pixels become degrees as dx / Screen.width * offectnum, truncated. With
					// offectnum 10 and width 1000, a 250 px move gives 2, while a 90 px move gives
					// 0.
					moveoffest = offesttemp+(int)((Input.GetTouch(0).position.x-lastpos.x)/Screen.width*offectnum);
					
					// The bounds are exclusive, and a step that would cross one is dropped whole
					// rather than clamped.
					if(moveAngle+moveoffest < MaxAngle&& moveAngle+moveoffest >MinAngle)
					{
						moveAngle +=moveoffest;
						transform.RotateAround(target.position, target.transform.up, moveoffest);
					}
					// lastpos moves only after a nonzero step, so small moves add up until they
					// reach a whole degree.
					if(moveoffest != 0) lastpos = Input.GetTouch(0).position;
				}
			}
			
		}else{
			
			if(Event.current.type == EventType.MouseDown)//记录下鼠标的在窗口中的坐标
			{
				first = Event.current.mousePosition;
				offesttemp = 0;
				
			}
			if(Event.current.type == EventType.MouseDrag)//记录下鼠标的在窗口中的坐标
			{
				second = Event.current.mousePosition;
				
				moveoffest = offesttemp+(int)((second.x-first.x)/Screen.width*offectnum);
				if(moveAngle+moveoffest < MaxAngle && moveAngle+moveoffest >MinAngle)
				{
					moveAngle +=moveoffest;
					transform.RotateAround(target.position, target.transform.up, moveoffest);
				}
				if(moveoffest != 0) first = second;
			}
		}
		
	}
}
