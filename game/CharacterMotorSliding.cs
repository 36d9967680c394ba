/// <summary>
/// Serializable sliding settings: an on/off flag, slide speed and two control factors.
/// </summary>
[System.Serializable]
public class CharacterMotorSliding
{
	public bool enabled = true;
	public float slidingSpeed = 15;
	public float sidewaysControl = 1.0f;
	public float speedControl = 0.4f;
}
