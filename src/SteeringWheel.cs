/*
 * Turns pointer drags on a UI image into a wheel rotation that stays between plus and minus
 * max_angle, and springs it back to zero at return_speed degrees per second once released. Pointer
 * down records the starting bearing, and each drag adds the change in bearing since the last
 * event. Update eases total_angle back toward zero and publishes lerp_angle, its fraction of
 * max_angle.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	private Image image;
	private float prev_angle;
	public float total_angle;
	private bool released = true;
	public float return_speed = 300;
	public float max_angle = 360;
	public float lerp_angle;

	// Use this for initialization
	void Start () 
	{
		image = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (released && total_angle > 0)
		{
			// Steps toward zero without overshooting: at 300 degrees per second and 0.02 s a
			// frame, 6 degrees are removed, and an angle under 6 snaps straight to 0.
			if (total_angle > Time.deltaTime * return_speed)
				total_angle -= Time.deltaTime * return_speed;
			else
				total_angle = 0;
				
			image.rectTransform.rotation = Quaternion.Euler(0 ,0, total_angle);
		}
		
		if (released && total_angle < 0)
		{
			if (total_angle < -Time.deltaTime * return_speed)
				total_angle += Time.deltaTime * return_speed;
			else
				total_angle = 0;
				
			image.rectTransform.rotation = Quaternion.Euler(0 ,0, total_angle);
		}

		lerp_angle = total_angle / max_angle;

	}

	public void OnPointerDown (PointerEventData data)
	{
		prev_angle = PointPairToBearingDegrees (data.position, new Vector2(image.rectTransform.position.x, image.rectTransform.position.y));
		released = false;
	}

	public void OnDrag (PointerEventData data)
	{
		released = false;
	
		float new_angle = PointPairToBearingDegrees (data.position, new Vector2(image.rectTransform.position.x, image.rectTransform.position.y));
		float diff_angle = new_angle - prev_angle;
		prev_angle = new_angle;

		// A drag step that would reach or pass max_angle is dropped whole rather than clamped, so
		// the wheel stops short of the limit.
		if (total_angle + diff_angle < max_angle && total_angle + diff_angle > -max_angle)
		{
			// Avoid error when cross border 360-0 degree
			if (Mathf.Abs(diff_angle) < 170)
				total_angle += diff_angle;

			image.rectTransform.rotation = Quaternion.Euler(0 ,0, total_angle);
		}
	}

	public void OnPointerUp (PointerEventData data)
	{
		released = true;
	}

	private float PointPairToBearingDegrees (Vector2 startingPoint, Vector2 endingPoint)
	{
		Vector2 originPoint = new Vector2(endingPoint.x - startingPoint.x, endingPoint.y - startingPoint.y); // Get the vector from start to finish
		float bearingRadians = Mathf.Atan2 (originPoint.y, originPoint.x); // Get the angle of the line in radians
		float bearingDegrees = bearingRadians * (180 / Mathf.PI); // Convert to degrees
		// Maps the Atan2 result into (0, 360]: -90 becomes 270, and exactly 0 becomes 360.
		bearingDegrees = (bearingDegrees > 0 ? bearingDegrees : (360 + bearingDegrees)); // Correct for Atan2's output

		return bearingDegrees;
	}
}
