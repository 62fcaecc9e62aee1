/*
 * Grows its object from zero scale each time it is enabled, adding 0.2 per second to x and y until
 * x reaches 1; z is left unchanged.
 */
using UnityEngine;

public class LevelUpEffect : MonoBehaviour
{
	private void OnEnable()
	{
		this.pos = base.transform.position;
		this.init = false;
	}
	
	private void Update()
	{
		if (!this.init)
		{
			// The reset happens in the first Update after enable; at 0.2 per second, growing from
			// zero takes about five seconds.
			base.transform.localScale = Vector3.zero;
			this.init = true;
		}
		this.scale = base.transform.localScale;
		if (this.scale.x < 1f)
		{
			base.transform.localScale = new Vector3(this.scale.x + Time.deltaTime * 0.2f, this.scale.y + Time.deltaTime * 0.2f, this.scale.z);
		}
	}
	
	private Vector3 scale;
	private Vector3 pos;
	private bool init;
}
