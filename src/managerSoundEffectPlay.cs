/*
 * Loads 30 sound clips from Resources at Start and plays one by index on this object's
 * AudioSource. When that source is busy, the request passes to childSoundPlayer, so chained
 * players let sounds overlap. A player flagged masterAudio registers itself in managerGameData as
 * the entry point for other code.
 */
using UnityEngine;

public class managerSoundEffectPlay : MonoBehaviour {
		
	private AudioClip[] list_sounds;

	private float timer_playSoundtrack;
	
	private managerGameData gameData;
	
	public managerSoundEffectPlay childSoundPlayer;
	/// <summary>
	/// When true, Start stores this player as gameData.soundManager; if several players have it
	/// set, the one whose Start runs last is kept.
	/// </summary>
	public bool masterAudio;
	
	void Start () {
        gameData = managerGameData.Instance;
		if (masterAudio){
	        gameData.soundManager = this;
		}
		
		// The array index is the effect ID passed to playSoundEffect. IDs 3 and 4 both load
		// attack5, so either one plays that clip.
		list_sounds = new AudioClip[30];
		
		list_sounds[0] = Resources.Load("Audio/Sound/attack1") as AudioClip;
		list_sounds[1] = Resources.Load("Audio/Sound/attack2") as AudioClip;
		list_sounds[2] = Resources.Load("Audio/Sound/attack3") as AudioClip;
		list_sounds[3] = Resources.Load("Audio/Sound/attack5") as AudioClip;		
		list_sounds[4] = Resources.Load("Audio/Sound/attack5") as AudioClip;	
		list_sounds[5] = Resources.Load("Audio/Sound/attack6") as AudioClip;
		list_sounds[6] = Resources.Load("Audio/Sound/attackthunder") as AudioClip;
		
		list_sounds[7] = Resources.Load("Audio/Sound/block1") as AudioClip;
	
		list_sounds[8] = Resources.Load("Audio/Sound/cursor1") as AudioClip;
		list_sounds[9] = Resources.Load("Audio/Sound/cursor2") as AudioClip;
		list_sounds[10] = Resources.Load("Audio/Sound/cursor3") as AudioClip;
		
		list_sounds[11] = Resources.Load("Audio/Sound/defeat1") as AudioClip;
		list_sounds[12] = Resources.Load("Audio/Sound/defeat2") as AudioClip;
		
		list_sounds[13] = Resources.Load("Audio/Sound/explosion1") as AudioClip;
		list_sounds[14] = Resources.Load("Audio/Sound/falling1") as AudioClip;
		list_sounds[15] = Resources.Load("Audio/Sound/hurt1") as AudioClip;
		list_sounds[16] = Resources.Load("Audio/Sound/jump1") as AudioClip;
		list_sounds[17] = Resources.Load("Audio/Sound/kill1") as AudioClip;
		
		list_sounds[18] = Resources.Load("Audio/Sound/pickup1") as AudioClip;
		list_sounds[19] = Resources.Load("Audio/Sound/throw1") as AudioClip;
		
		//----------extra 
		list_sounds[20] = Resources.Load("Audio/Sound/deflect") as AudioClip;
		list_sounds[21] = Resources.Load("Audio/Sound/grabpowerup") as AudioClip;
		list_sounds[22] = Resources.Load("Audio/Sound/transform") as AudioClip;
		list_sounds[23] = Resources.Load("Audio/Sound/attack_darkenergy") as AudioClip;
		list_sounds[24] = Resources.Load("Audio/Sound/getwyvernitepower") as AudioClip;
		list_sounds[25] = Resources.Load("Audio/Sound/losepowers") as AudioClip;
		list_sounds[26] = Resources.Load("Audio/Sound/enemydie") as AudioClip;
		list_sounds[27] = Resources.Load("Audio/Sound/recruitbeast") as AudioClip;
		list_sounds[28] = Resources.Load("Audio/Sound/water") as AudioClip;
		list_sounds[29] = Resources.Load("Audio/Sound/triggerboulder") as AudioClip;

		audio.clip = list_sounds[0];
		
	}
	
	void Update () {
		
	}
	
	public void playSoundEffect (int effectID){
		// Only an idle source takes the new clip, so a sound already playing is not cut off. If
		// every player down the chain is busy, or there is no child, the effect is not played at
		// all.
		if (!audio.isPlaying){
			// effectID must be 0 to 29; any other value makes the array access throw.
			audio.clip = list_sounds [effectID];
			audio.Play ();
		}
		else{
			if (childSoundPlayer != null){
				childSoundPlayer.playSoundEffect (effectID);
			} 
		}
	}
}
