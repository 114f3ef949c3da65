/*
 * Sets two cubes bobbing on endless ping-pong iTween moves to y 0.5, with the second starting one
 * second after the first so the two alternate.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class PreloaderAnim : MonoBehaviour
{
	public GameObject cube1;
	public GameObject cube2;

	public PreloaderAnim()
	{
	}

  public virtual IEnumerator Start()
  {
    Hashtable firstArgs = new Hash();
    firstArgs.Add("y", 0.5f);
    firstArgs.Add("time", 1);
    firstArgs.Add("easetype", "easeInQuad");
    firstArgs.Add("looptype", iTween.LoopType.pingPong);
    iTween.MoveTo(this.cube1, firstArgs);
    // Running Start as a coroutine lets this wait offset the second cube by one full leg.
    yield return new WaitForSeconds(1f);
    Hashtable secondArgs = new Hash();
    secondArgs.Add("y", 0.5f);
    secondArgs.Add("time", 1);
    secondArgs.Add("easetype", "easeInQuad");
    secondArgs.Add("looptype", iTween.LoopType.pingPong);
    iTween.MoveTo(this.cube2, secondArgs);
  }

}
