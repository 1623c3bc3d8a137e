using System;
using UnityEngine;

	[Serializable]
	public class PlayerInstantiator : MonoBehaviour 
	{

	/// <summary>
	/// Start calls InstancePlayer once when the component first runs.
	/// </summary>
	public virtual void Start() {
		InstancePlayer();
	}



	public virtual void InstancePlayer() {
		}



}
