/*
 * On start, resolves the scene chosen in currentScene to its name through Scenes and passes it to
 * Configuration.lastScene.
 */
using System;
using UnityEngine;

[Serializable]
public class SaveCurrentScene : MonoBehaviour
{
	public ScenesList currentScene;
	
	private string scene;
	

	public virtual void Start()
	{
		scene = Scenes.getScene(currentScene);
		
		Configuration.lastScene(scene);
	}
}
