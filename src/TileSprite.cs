/*
 * Hides a tile, then after offset seconds plays a step sound and brings the tile in, scaling it
 * from 3 to 1 and fading alpha from 0.4 to 0.95 over half a second.
 */
using System.Linq;
using UnityEngine;

public class TileSprite : MonoBehaviour 
{

	public void StartAnime(float offset)
	{
		this.gameObject.SetActive(false);
		Invoke("Anime",offset);
	}

	private void Anime()
	{
		SoundManager.PlayStep();
		TweenScale sc_anm = this.gameObject.AddComponent<TweenScale>();
		sc_anm.from = new Vector3(3f, 3f, 3f);
		sc_anm.to = new Vector3(1f, 1f, 1f);		
		sc_anm.duration = 0.5f;		
		this.gameObject.SetActive(true);

		TweenAlpha.Set(this.gameObject, 0.5f);

		TweenAlpha al_anm = TweenAlpha.Create(this.gameObject);		
		al_anm.fromAlpha = 0.4f;
		al_anm.toAlpha = 0.95f;
		al_anm.duration = 0.5f;
		al_anm.Play();

	}
}
