/*
 * Declares interfaces for play/stop sound loops and character models exposing bone transforms.
 */
using UnityEngine;

public interface SoundLoop {
	void Play();
	void Stop();
}

public interface ICharacterModel {
	Transform BoneHead {
		get;
	}
	Transform BoneHelmet {
		get;
	}
	Transform BoneRightHand {
		get;
	}
	bool IsGirl {
		get; set;
	}
}
