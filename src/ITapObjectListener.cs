/// <summary>
/// Told of the taps on a TapObjectScript it listens to.
/// </summary>
public interface ITapObjectListener
{
	void OnTapObject(TapObjectScript script);
}
