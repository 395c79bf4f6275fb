/*
 * Turns a touch-dragged steering wheel widget and stores its position, scaled to -1 to 1, under
 * the PlayerPrefs key "ster". OnPress records the touch angle; each OnDrag adds the change in that
 * angle to wheelAngle, clamps it to plus or minus wheelAngleMax, rotates the widget and saves the
 * value. After release, Update springs the wheel back toward zero at speedRotateBack degrees per
 * second.
 */
using UnityEngine;

public class rotateSteer : MonoBehaviour
{
	
	public Camera camera ;
	public float wheelAngleMax = 500; // maximum angle limit for wheel (in both direction)
	
	/// <summary>
	/// Equals -wheelAngle/wheelAngleMax, so 250 of 500 gives -0.5.
	/// </summary>
	public float wheelAngleScaledToOne;
	
	private Vector3 wheelCenter; // center of the wheel screen coordinate
	
	private float wheelAngle = 0.0f;
	private float wheelOldAngle = 0.0f;

	public  float speedRotateBack = 1000;
	
	private bool isReset = false;

	private bool isPressed;
	
	
	void Start()
	{

		wheelCenter = camera.WorldToScreenPoint(gameObject.transform.position);
		Debug.Log(wheelCenter);
	}
	
	void Update()
	{
		if(!isPressed && !isReset) {
			resetWheel();
		}
	}
	
	
	void OnPress(bool isPressed)
	{
		this.isPressed = isPressed;
		Debug.Log(wheelCenter + "**********"+UICamera.lastTouchPosition);
		// Measured from straight up and between 0 and 180 degrees; later drags are compared
		// against this starting angle.
		wheelOldAngle = Vector2.Angle (Vector2.up, new Vector3 (UICamera.lastTouchPosition.x - wheelCenter.x, UICamera.lastTouchPosition.y - wheelCenter.y, 0));
		isReset = false;
	}

	void OnDrag(Vector2 delta)
	{
		if(isPressed) {
			doSteeringCalculations();
			doSteeringWidgetRotation();
			PlayerPrefs.SetFloat("ster", wheelAngleScaledToOne);
		}
		
	}
	
	void doSteeringCalculations()
	{
		float angle = Vector2.Angle(Vector2.up, new Vector3(UICamera.lastTouchPosition.x - wheelCenter.x, UICamera.lastTouchPosition.y - wheelCenter.y, 0));

		// Near the centre small moves swing the angle widely, so touches within 5 pixels are
		// ignored; Vector2.Angle is unsigned, so the side of the centre sets the sign.
		if(Vector2.Distance(UICamera.lastTouchPosition, wheelCenter) > 5)
		{
			if (UICamera.lastTouchPosition.x > wheelCenter.x)
				wheelAngle -= (angle - wheelOldAngle);
			else
				wheelAngle += (angle - wheelOldAngle);
		}
		
		if (wheelAngle > wheelAngleMax)
			wheelAngle = wheelAngleMax;
		else if (wheelAngle < -wheelAngleMax)
			wheelAngle = -wheelAngleMax;
		
		wheelOldAngle = angle;
		
		Log("Wheel Angle: " + wheelAngle);
	}
	
	void doSteeringWidgetRotation()
	{
		transform.rotation = Quaternion.Euler(0f, 0f, wheelAngle);
		if(wheelAngle != 0) {
			wheelAngleScaledToOne = -wheelAngle/wheelAngleMax;
		}else {
			wheelAngleScaledToOne = 0;
		}

		
		Log("Wheel Angle Scale To One: " + wheelAngleScaledToOne);
	}
	
	
	void resetWheel()
	{
		if(!Mathf.Approximately(0.0f, wheelAngle)) {
			Log("Resetting wheel angle: " + wheelAngle);
			doSteeringWidgetRotation();
			float angleDec = speedRotateBack * Time.deltaTime;
			// Snaps to zero rather than overshooting: at 1000 per second and 0.016 seconds the
			// step is 16, which clears a 10-degree angle.
			if(Mathf.Abs(angleDec) > Mathf.Abs(wheelAngle)) {
				wheelAngle = 0.0f;
				return;
			}
			if(wheelAngle > 0)
				wheelAngle -= angleDec;
			else 
				wheelAngle += angleDec;
			PlayerPrefs.SetFloat("ster", wheelAngleScaledToOne);
		}else {
			wheelAngle = 0;
			wheelAngleScaledToOne = 0.0f;
			PlayerPrefs.SetFloat("ster", wheelAngleScaledToOne);
			doSteeringWidgetRotation();
			isReset = true;
		}
	}
	
	public void reset() {
		wheelAngleScaledToOne = 0;
		wheelAngle = 0.0f;
		wheelOldAngle = 0.0f;
		isReset = false;
		isPressed = false;
	}
	
	private void Log (string info)
	{
	}
}
