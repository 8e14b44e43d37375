/*
 * Runs a cloud transition between scenes, with changeAlpha as the state the methods share.
 * closeCloud puts seven clouds off-screen and eases them in while cloudBg fades to opaque. When
 * that fade is complete it loads a loading scene chosen from the target name. openCloud does the
 * reverse: cloudBg starts opaque and fades out while the clouds ease away. Update passes the
 * elapsed time to changeBgAlpha whenever changeAlpha is not zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class CloudContorl : MonoBehaviour {
	
	public GameObject[] clouds;
	public GameObject cloudBg;
	/// <summary>
	/// On-screen slots and off-screen spots, matched by index to clouds. The transition methods
	/// address clouds 0 to 6, so clouds needs at least seven entries.
	/// </summary>
	private Vector3[] positions;
	private Vector3[] endPositions;
	private string nextScene;
	private bool moveOver;
	private float time;
	/// <summary>
	/// 0 means idle, 1 fades in and then loads a scene, and 2 fades out. changeBgAlpha resets it to
	/// 0 when a fade ends.
	/// </summary>
	private int changeAlpha;
	private bool goNow;
	public bool cloudShow;
	public virtual void  Start (){
		
		// cloudBg begins fully transparent until a transition is asked for.
		Color color = cloudBg.renderer.material.color;
		color.a =  0;
		cloudBg.renderer.material.color = color;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(this.changeAlpha != 0) {
			this.time += Time.deltaTime;
			this.changeBgAlpha(this.time);
		}else {
			// Keeping time at zero while idle means the next fade starts counting from 0.
			this.time = 0;
		}
	}
	
	/// <summary>
	/// Rebuilds both position arrays on every call; openCloud and closeCloud each call it first.
	/// </summary>
	public virtual void  initCloudPosition (){
		this.positions = new Vector3[7];
		this.endPositions = new Vector3[7];
		this.positions[0] = new Vector3(1.8f, 1.2f, 0);
		this.positions[1] = new Vector3(0.33f, 3.2f, 0);
		this.positions[2] = new Vector3(0, 0, 0);
		this.positions[3] = new Vector3(-0.1f, -2, 0);
		this.positions[4] = new Vector3(0.39f, -2.5f, 0);
		this.positions[5] = new Vector3(0, -3.2f, 0);
		this.positions[6] = new Vector3(-1.28f, 0, 0);
		this.endPositions[0] = new Vector3(-7.5f, 1.8f, 0);
		this.endPositions[1] = new Vector3(9.5f, 3.2f, 0);
		this.endPositions[2] = new Vector3(12.5f, 0, 0);
		this.endPositions[3] = new Vector3(-10.5f, -2, 0);
		this.endPositions[4] = new Vector3(15.5f, -2.5f, 0);
		this.endPositions[5] = new Vector3(-12.5f, -3.2f, 0);
		this.endPositions[6] = new Vector3(-15.5f, 0, 0);
	}
	
	public virtual void  openCloud (){
		Color color = cloudBg.renderer.material.color;
		// The fade-out starts fully opaque; changeBgAlpha then sets alpha to 1 minus the elapsed
		// seconds.
		color.a =  1;
		cloudBg.renderer.material.color = color;
		this.initCloudPosition();
		this.changeAlpha = 2;
		// These seven coroutines run in parallel. Each cloud waits 0.2 s, then eases from its
		// on-screen slot to its off-screen spot over 0.6 to 1.1 s.
		this.StartCoroutine(this.moveInBackCloud(this.clouds[0], this.positions[0], this.endPositions[0], 0.7f, 0.2f));
		this.StartCoroutine(this.moveInBackCloud(this.clouds[1], this.positions[1], this.endPositions[1], 1.1f, 0.2f));
		this.StartCoroutine(this.moveInBackCloud(this.clouds[2], this.positions[2], this.endPositions[2], 0.7f, 0.2f));
		this.StartCoroutine(this.moveInBackCloud(this.clouds[3], this.positions[3], this.endPositions[3], 1.1f, 0.2f));
		this.StartCoroutine(this.moveInBackCloud(this.clouds[4], this.positions[4], this.endPositions[4], 1.1f, 0.2f));
		this.StartCoroutine(this.moveInBackCloud(this.clouds[5], this.positions[5], this.endPositions[5], 0.7f, 0.2f));
		this.StartCoroutine(this.moveInBackCloud(this.clouds[6], this.positions[6], this.endPositions[6], 0.6f, 0.2f));
	}
	
	public virtual void  closeCloud ( string toScene  )  {
		this.initCloudPosition();
		this.nextScene = toScene;
		this.changeAlpha = 1;
		// This loop indexes endPositions by clouds.Length, so clouds may hold at most seven
		// entries here.
		for(int i = 0; i < this.clouds.Length; i++) {
			// Clouds are placed off-screen now, so they sit there during their 0.2 to 0.3 s start
			// delays.
			this.clouds[i].transform.position = this.endPositions[i];
		}
		// Each cloud eases in over 1 s, with start delays staggered between 0.2 and 0.3 s.
		this.StartCoroutine(this.moveOutBackCloud(this.clouds[0], this.endPositions[0], this.positions[0], 1, 0.2f));
		this.StartCoroutine(this.moveOutBackCloud(this.clouds[1], this.endPositions[1], this.positions[1], 1, 0.2f));
		this.StartCoroutine(this.moveOutBackCloud(this.clouds[2], this.endPositions[2], this.positions[2], 1, 0.25f));
		this.StartCoroutine(this.moveOutBackCloud(this.clouds[3], this.endPositions[3], this.positions[3], 1, 0.25f));
		this.StartCoroutine(this.moveOutBackCloud(this.clouds[4], this.endPositions[4], this.positions[4], 1, 0.25f));
		this.StartCoroutine(this.moveOutBackCloud(this.clouds[5], this.endPositions[5], this.positions[5], 1, 0.3f));
		this.StartCoroutine(this.moveOutBackCloud(this.clouds[6], this.endPositions[6], this.positions[6], 1, 0.25f));
	}
	
	/// <summary>
	/// alpha is the number of seconds since the fade began, used directly as alpha, so each fade
	/// lasts about one second.
	/// </summary>
	public virtual void  changeBgAlpha ( float alpha  )  {
		if(this.changeAlpha == 1) {
			if(alpha >= 1.0) {
				this.cloudShow = true;
				this.changeAlpha = 0;
				// Maps the target to a loading scene: MapScene to MapLoadScene, LevelReadyScene to
				// ReadyLoadScene, LevelResultScene to ResultLoadScene, and JewelScene to
				// GameLoadScene. Any other name just goes idle without loading.
				if(this.nextScene == "MapScene") {
					XyGamePay.printLog("go to map now");
					Application.LoadLevel("MapLoadScene");
				}else if(this.nextScene == "LevelReadyScene") {
					Application.LoadLevel("ReadyLoadScene");
				}else if(this.nextScene == "LevelResultScene") {
					Application.LoadLevel("ResultLoadScene");
				}else if(this.nextScene == "JewelScene") {
					Application.LoadLevel("GameLoadScene");
				}
			}else {
				Color color = cloudBg.renderer.material.color;
				color.a =  alpha;
				cloudBg.renderer.material.color =  color;
			}
		}else if(this.changeAlpha == 2) {
			// For example, 0.3 s gives alpha 0.7. Once more than 1 s has passed, the fade ends and
			// the state goes idle.
			if(alpha <= 1.0) {
				float a = 1 - alpha;
				Color color = cloudBg.renderer.material.color;
				color.a =  a;
				cloudBg.renderer.material.color =  color;
			}else {
				this.cloudShow = true;
				this.changeAlpha = 0;
			}
		}
	}
	/// <summary>
	/// Waits waitTime seconds, then lerps over time seconds with Tween.easeOutBack applied to
	/// progress. The final assignment makes the end position exact, whatever the last eased step
	/// gave.
	/// </summary>
	public virtual IEnumerator  moveOutBackCloud ( GameObject moveObj  ,  Vector3 startPos  ,  Vector3 endPos  ,  float time  ,  float waitTime  )  {
		float i = 0;
		if(waitTime > 0) {
			while(i < waitTime) {
				i += Time.deltaTime;
				yield return null;
			}
		}
		i = 0;
		float rate = 1f / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			moveObj.transform.position = Vector3.Lerp(startPos, endPos, Tween.easeOutBack(0, 1, i));
			yield return null;
		}
		moveObj.transform.position = endPos;
	}
	
	/// <summary>
	/// Works the same as moveOutBackCloud, but shapes progress with Tween.easeInBack instead.
	/// </summary>
	public virtual IEnumerator  moveInBackCloud ( GameObject moveObj  ,  Vector3 startPos  ,  Vector3 endPos  ,  float time  ,  float waitTime  )  {
		float i = 0;
		if(waitTime > 0) {
			while(i < waitTime) {
				i += Time.deltaTime;
				yield return null;
			}
		}
		i = 0;
		float rate = 1f / time;
		while(i < 1.0) {
			i += Time.deltaTime * rate;
			moveObj.transform.position = Vector3.Lerp(startPos, endPos, Tween.easeInBack(0, 1, i));
			yield return null;
		}
		moveObj.transform.position = endPos;
	}
	public virtual void  Main (){
	}
}
