/*
 * Holds the money count, which the scene's save command sets before saving.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuManager : MonoBehaviour {
	public int money;
}
