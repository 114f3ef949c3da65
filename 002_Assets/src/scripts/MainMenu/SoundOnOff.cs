/// <summary>
/// Sound toggle: both icons send taps to onIconClick. It flips the stored sound setting, sets the
/// listener volume to 1 or 0 and shows only the icon that matches the new state.
/// </summary>
[System.Serializable]
public class SoundOnOff : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject soundOn;
	
	public UnityEngine.GameObject soundOff;

	public virtual void Awake() {
		UnityEngine.AudioListener.volume = !Configuration.soundIsOn() ? 0:1;

		this.updateIcons();

		InteractionUtils.addObject(this.soundOn, "onIconClick", this.gameObject, Utils.getCamera("HudCam"));
		InteractionUtils.addObject(this.soundOff, "onIconClick", this.gameObject, Utils.getCamera("HudCam"));
	}
	
	private void onIconClick() {
		Configuration.soundIsOn(!Configuration.soundIsOn());
		
		UnityEngine.AudioListener.volume = !Configuration.soundIsOn() ? 0:1;
		
		this.updateIcons();
		// The click sound plays after the volume change, so it is silent when sound has just been
		// turned off.
		this.audio.Play();
	}
	
	private void updateIcons() {
		if (Configuration.soundIsOn()) {
			this.soundOn.active = true;
			this.soundOff.active = false;
		} else {
			this.soundOn.active = false;
			this.soundOff.active = true;
		}
	}
	
	public virtual void OnDestroy() {
		InteractionUtils.removeObject(this.soundOn);
		InteractionUtils.removeObject(this.soundOff);
	}
}
