using UnityEngine;

public class SpinWeelManager : MonoBehaviour
{
	public static SpinWeelManager instance;
	public Transform Weel;
	// Degrees a second.
	public float Speed = 360f;
	public UILabel WinLabel;
	private bool spin;
	private float angle;

	private void Awake()
	{
		instance = this;
	}

	private void Update()
	{
		if (this.spin)
		{
			this.angle += this.Speed * Time.deltaTime;
			this.Weel.rotation = Quaternion.Euler(0f, 0f, this.angle);
		}
	}

	// While the wheel turns no sector counts; once it stops, the next one does.
	public void SetState(WeelButton.Init init)
	{
		this.spin = init == WeelButton.Init.Start;
		TriggerEnter.DetectColliderOnce = !this.spin;
	}

	public void ViewText(int value)
	{
		this.WinLabel.text = value.ToString();
		TriggerEnter.DetectColliderOnce = false;
	}
}
