/*
 * Sways eight grass sprites from side to side forever using iTween. Start finds each sprite by
 * name, records its starting local x, and launches MoveGrass for each one with its own offset and
 * duration. MoveGrass sends a single local pingPong MoveTo toward the start x plus the offset, and
 * the loop keeps running after the coroutine ends. The durations differ, so the sprites move out
 * of step with each other.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Grass : MonoBehaviour {
	public GameObject grassThin0GameObject;
	public GameObject grassThin1GameObject;
	public GameObject grassThin2GameObject;
	public GameObject grassThin3GameObject;
	public GameObject grassThick0GameObject;
	public GameObject grassThick1GameObject;
	public GameObject grassThick2GameObject;
	public GameObject grassThick3GameObject;

	/// <summary>
	/// Starting local x of each sprite, read in Start. Each sway is measured from this value.
	/// </summary>
	private float grassThin0LocaleX;
	private float grassThin1LocaleX;
	private float grassThin2LocaleX;
	private float grassThin3LocaleX;
	private float grassThick0LocaleX;
	private float grassThick1LocaleX;
	private float grassThick2LocaleX;
	private float grassThick3LocaleX;

	/// <summary>
	/// Seconds per sway leg, set between 1 and 1.7 so that neighboring blades do not move together.
	/// </summary>
	private float grassThin0MoveTime = 1f;
	private float grassThin1MoveTime = 1.2f;
	private float grassThin2MoveTime = 1.6f;
	private float grassThin3MoveTime = 1.3f;
	private float grassThick0MoveTime = 1f;
	private float grassThick1MoveTime = 1.4f;
	private float grassThick2MoveTime = 1.3f;
	private float grassThick3MoveTime = 1.7f;

	/// <summary>
	/// Sway distance in local units. For example, GrassThin0 swings between its start x and start x
	/// + 1.51.
	/// </summary>
	private float grassThin0moveX = 1.51f;
	private float grassThin1moveX = 1.52f;
	private float grassThin2moveX = 1.53f;
	private float grassThin3moveX = 1.54f;
	private float grassThick0moveX = 1.51f;
	private float grassThick1moveX = 1.52f;
	private float grassThick2moveX = 1.53f;
	private float grassThick3moveX = 1.54f;

	// Use this for initialization
	void Start () {
		// GameObject.Find returns only active objects that have this exact name, and it replaces
		// any reference set in the inspector. If a name is missing, the call returns null and the
		// localPosition read below throws.
		grassThin0GameObject = GameObject.Find ("GrassThin0");
		grassThin1GameObject = GameObject.Find ("GrassThin1");
		grassThin2GameObject = GameObject.Find ("GrassThin2");
		grassThin3GameObject = GameObject.Find ("GrassThin3");

		grassThick0GameObject = GameObject.Find ("GrassThick0");
		grassThick1GameObject = GameObject.Find ("GrassThick1");
		grassThick2GameObject = GameObject.Find ("GrassThick2");
		grassThick3GameObject = GameObject.Find ("GrassThick3");

		grassThin0LocaleX = grassThin0GameObject.transform.localPosition.x;
		grassThin1LocaleX = grassThin1GameObject.transform.localPosition.x;
		grassThin2LocaleX = grassThin2GameObject.transform.localPosition.x;
		grassThin3LocaleX = grassThin3GameObject.transform.localPosition.x;

		grassThick0LocaleX = grassThick0GameObject.transform.localPosition.x;
		grassThick1LocaleX = grassThick1GameObject.transform.localPosition.x;
		grassThick2LocaleX = grassThick2GameObject.transform.localPosition.x;
		grassThick3LocaleX = grassThick3GameObject.transform.localPosition.x;

		StartCoroutine(MoveGrass(grassThin0GameObject, grassThin0LocaleX, grassThin0moveX, grassThin0MoveTime));
		StartCoroutine(MoveGrass(grassThin1GameObject, grassThin1LocaleX, grassThin1moveX, grassThin1MoveTime));
		StartCoroutine(MoveGrass(grassThin2GameObject, grassThin2LocaleX, grassThin2moveX, grassThin2MoveTime));
		StartCoroutine(MoveGrass(grassThin3GameObject, grassThin3LocaleX, grassThin3moveX, grassThin3MoveTime));
		StartCoroutine(MoveGrass(grassThick0GameObject, grassThick0LocaleX, grassThick0moveX, grassThick0MoveTime));
		StartCoroutine(MoveGrass(grassThick1GameObject, grassThick1LocaleX, grassThick1moveX, grassThick1MoveTime));
		StartCoroutine(MoveGrass(grassThick2GameObject, grassThick2LocaleX, grassThick2moveX, grassThick2MoveTime));
		StartCoroutine(MoveGrass(grassThick3GameObject, grassThick3LocaleX, grassThick3moveX, grassThick3MoveTime));
	}

	private IEnumerator MoveGrass(GameObject grassGameObject, float localeX, float moveX, float time)
	{
		// Because "islocal" is true, x is measured in the parent's space. "pingPong" moves the
		// sprite to the target and back over and over, with each leg lasting "time" seconds.
		iTween.MoveTo(grassGameObject, iTween.Hash("x", localeX + moveX, "time", time, "islocal", true, "loopType", "pingPong"));
		// The coroutine ends after this one short wait, while the iTween loop keeps running on its
		// own.
		yield return new WaitForSeconds(0.01f);
	}
}
