/*
 * Asset pairing a scene name with its preview sprite.
 */
using UnityEngine;

namespace Com.Teltara.MagicaeMundi
{
	public class Scenario : ScriptableObject
	{
		public string sceneName;
		public Sprite scenarioImage;

	}
}
