/*
 * Sets up two animation clips on layer 1 when the component wakes, then copies the public weight
 * into the "fly" clip every frame. A context menu entry can switch "fly" off. Two methods collect
 * list values below 5 into selected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class test : MonoBehaviour {
	int id;
	Animation anim;
	[SerializeField]
	List<double> list = new List<double>();
	List<double> selected = new List<double>();
	[SerializeField]
	Dictionary<double, bool> dict = new Dictionary<double, bool>();

	static System.Predicate<double> jp;

	public float weight = 0.5f;

	public void FindAll() {
		
		selected = null;
		// FindAll returns a new list, which replaces selected on every call.
		selected = list.FindAll (delegate(double i) {
			return i < 5;
		});

	}

	public void Find() {
		if (selected == null) {
			selected = new List<double>();
		}
		// Reuses the same list instead of allocating a new one.
		selected.Clear ();
		for (int i = 0; i < list.Count; i++) {
			
			if (list [i] < 5)
				selected.Add (list [i]);

		}
	}

	void Bianli() {
		IEnumerator<KeyValuePair<double, bool>> i = dict.GetEnumerator ();
		while (i.MoveNext ()) {
			
		}
	}

	void Awake() {
		 anim = GetComponent<Animation> ();

		anim ["run4"].layer = 1;
		anim ["run4"].weight = 1;
		anim ["run4"].enabled = true;
		anim ["fly"].layer = 1;
		anim ["fly"].weight = 0.5f;
		anim ["fly"].enabled = true;
	}

	void Update() {
		// Replaces the 0.5 set in Awake, so editing weight takes effect at once.
		anim ["fly"].weight = weight;
	}

	[ContextMenu("Disable")]
	public void SetDisable() {
		anim ["fly"].enabled = false;
	}


}
