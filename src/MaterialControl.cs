/*
 * Loads shared materials and textures from Resources into static fields in Awake. Static methods
 * then recolor or retexture those shared assets: they switch the vehicle between day and night
 * looks, pick the path textures for the current level group, and start endless color-pulse tweens.
 * The fields are static and filled only in Awake, so an instance must wake before any static
 * method runs; otherwise the methods meet null fields. Changes land on the material assets
 * themselves, so every renderer using one of them changes at the same time.
 */
using UnityEngine;
using DG.Tweening;
using MadLevelManager;

public class MaterialControl : MonoBehaviour {

	void Awake(){
		//Preload the materials in the inspector isn't reliable


		pathMat = Resources.Load ("materials-dynamic/planet_path_mat", typeof(Material)) as Material;
		
		jupiterPathCol = Resources.Load("materials-dynamic/jupiter_path_col", typeof(Texture)) as Texture;
		jupiterPathNor = Resources.Load("materials-dynamic/jupiter_path_nor", typeof(Texture)) as Texture;
		 
		marsPathCol = Resources.Load ("materials-dynamic/mars_path_col", typeof(Texture)) as Texture;
		marsPathNor = Resources.Load ("materials-dynamic/mars_path_nor", typeof(Texture)) as Texture;
		 
		mercuryPathCol = Resources.Load ("materials-dynamic/mercury_path_col", typeof(Texture)) as Texture;
		mercuryPathNor = Resources.Load ("materials-dynamic/mercury_path_nor", typeof(Texture)) as Texture;
		 
		saturnPathCol = Resources.Load ("materials-dynamic/saturn_path_col", typeof(Texture)) as Texture;
		saturnPathNor = Resources.Load ("materials-dynamic/saturn_path_nor", typeof(Texture)) as Texture;
		 
		venusPathCol = Resources.Load ("materials-dynamic/venus_path_col", typeof(Texture)) as Texture;
		venusPathNor = Resources.Load ("materials-dynamic/venus_path_nor", typeof(Texture)) as Texture;
		 
		neptunePathCol = Resources.Load ("materials-dynamic/neptune_path_col", typeof(Texture)) as Texture;
		neptunePathNor = Resources.Load ("materials-dynamic/neptune_path_nor", typeof(Texture)) as Texture;
		 
		uranusPathCol = Resources.Load ("materials-dynamic/uranus_path_col", typeof(Texture)) as Texture;
		uranusPathNor = Resources.Load ("materials-dynamic/uranus_path_nor", typeof(Texture)) as Texture;
		 
		plutoPathCol = Resources.Load ("materials-dynamic/pluto_path_col", typeof(Texture)) as Texture;
		plutoPathNor = Resources.Load ("materials-dynamic/pluto_path_nor", typeof(Texture)) as Texture;

		// SetDayVehicle and SetNightVehicle swap these two color textures into vehicleMaterial.
		vehicleDayTexture = Resources.Load("materials-dynamic/vehicle_day_col", typeof(Texture)) as Texture;
		vehicleNightTexture = Resources.Load("materials-dynamic/vehicle_night_col", typeof(Texture)) as Texture;
		
		//Preload the materials in the inspector isn't reliable
		greenFlash = Resources.Load("materials-dynamic/GreenFlash", typeof(Material)) as Material;
		teleporterGlow = Resources.Load("materials-dynamic/TeleportLight", typeof(Material)) as Material;
		teleporterGlow2 = Resources.Load("materials-dynamic/TeleportLight2", typeof(Material)) as Material;
		rockFlash = Resources.Load("materials-dynamic/RockFlash", typeof(Material)) as Material;
		shieldMat = Resources.Load("materials-dynamic/Shield", typeof(Material)) as Material;
		
		rimFlash = Resources.Load("materials-dynamic/vehicle_rims", typeof(Material)) as Material;
		gunFlash = Resources.Load("materials-dynamic/vehicle_canon", typeof(Material)) as Material;
		engineFlash = Resources.Load("materials-dynamic/EngineFlash", typeof(Material)) as Material;
		
		vehicleMaterial = Resources.Load("materials-dynamic/vehicle_mat", typeof(Material)) as Material;
		rubberLightMaterial = Resources.Load("materials-dynamic/vehicle_light_rubber", typeof(Material)) as Material;
		rubberDarkMaterial = Resources.Load("materials-dynamic/vehicle_dark_rubber", typeof(Material)) as Material;
	}
	
	/// <summary>
	/// These fields are static, so all instances and all the static methods share one set of
	/// references, and each Awake replaces them.
	/// </summary>
	static Material greenFlash, teleporterGlow, teleporterGlow2, rockFlash, pathMat, shieldMat, rimFlash, gunFlash, vehicleMaterial;
	static Texture vehicleDayTexture, vehicleNightTexture;
	
	static Material rubberLightMaterial, rubberDarkMaterial;
	
	static Material engineFlash;
	
	//Texture path
	static Texture jupiterPathCol, jupiterPathNor, marsPathCol, marsPathNor, mercuryPathCol, mercuryPathNor, saturnPathCol, saturnPathNor, venusPathCol, venusPathNor, neptunePathCol, neptunePathNor, uranusPathCol, uranusPathNor, plutoPathCol, plutoPathNor;
	/// <summary>
	/// Holds the group name most recently read by AssignTextures.
	/// </summary>
	static string groupName;
	/// <summary>
	/// Sets the rim and gun materials back to fixed grays, their resting colors before RimFlash or
	/// GunFlash pulse them. ActivateMaterialFlash calls this first.
	/// </summary>
	public static void ResetMaterials(){
		
		rimFlash.color = new Color (0.25f,0.25f,0.25f);
		gunFlash.color = new Color (0.35f,0.35f,0.35f);
		
	}
	
	/// <summary>
	/// The day and night variants differ in their color texture. They also differ slightly in the
	/// two rubber grays, with the night values a little lighter.
	/// </summary>
	public static void SetDayVehicle(){
		
		vehicleMaterial.mainTexture = vehicleDayTexture;
		rubberDarkMaterial.color = new Color (0.212f,0.212f,0.212f);
		rubberLightMaterial.color = new Color (0.294f,0.294f,0.294f);
	}
	
	public static void SetNightVehicle(){
		vehicleMaterial.mainTexture = vehicleNightTexture;
		rubberDarkMaterial.color = new Color (0.233f,0.233f,0.233f);
		rubberLightMaterial.color = new Color (0.32f,0.32f,0.32f);

	}

	/// <summary>
	/// Always uses the Jupiter path textures, whatever the current group is.
	/// </summary>
	public static void SetHelpTextures(){
		
		pathMat.mainTexture = jupiterPathCol;
		pathMat.SetTexture ("_BumpMap",jupiterPathNor);	
		
	}


	/// <summary>
	/// Each tween below first sets the material's start color and then tweens toward a target.
	/// SetLoops(-1, Yoyo) repeats this forever, out and back. For example, greenFlash goes from
	/// black to green in 0.07 seconds and back in another 0.07, giving a 0.14-second flicker.
	/// </summary>
	public static void ActivateMaterialFlash(){
		
		ResetMaterials ();

		
		teleporterGlow.color = new Color (0,0.3f,0.9f);
		DOTween.To(()=> teleporterGlow.color,x=> teleporterGlow.color = x,new Color (0.1f,0.2f,0.9f),0.2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InQuad);
		
		teleporterGlow2.color = new Color (0.6f,0.6f,0f);
		DOTween.To(()=> teleporterGlow2.color,x=> teleporterGlow2.color = x,new Color (1f,1f,0f),0.2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
		
		shieldMat.color = new Color (0,0.3f,0.9f,0.7f);
		DOTween.To(()=> shieldMat.color,x=> shieldMat.color = x,new Color (0,0.3f,0.9f,0.9f),0.2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InQuad);
		
		greenFlash.color = new Color (0,0,0,1);
		DOTween.To(()=> greenFlash.color,x=> greenFlash.color = x,new Color(0,0.9f,0,1),0.07f).SetLoops(-1, LoopType.Yoyo).SetEase (Ease.Linear);
		
		rockFlash.color = new Color (0,0.3f,0,1);
		DOTween.To(()=> rockFlash.color,x=> rockFlash.color = x,new Color(0,1,0,1),0.07f).SetLoops(-1, LoopType.Yoyo).SetEase (Ease.Linear);
		
		
		// The engine pulse is subtle: red moves from 1 to 0.9 and green from 0.2 to 0.3, with each
		// leg taking 0.1 seconds.
		engineFlash.color = new Color (1,0.2f,0,1);
		DOTween.To(()=> engineFlash.color,x=> engineFlash.color = x,new Color(0.9f,0.3f,0,1),0.1f).SetLoops(-1, LoopType.Yoyo).SetEase (Ease.Linear);
		
	}
	
	
	/// <summary>
	/// Pulses the rim material between dark blue and brighter blue, 0.2 seconds each way, looping
	/// without end.
	/// </summary>
	public static void RimFlash(){
		
		rimFlash.color = new Color (0,0.1f,0.3f);
		DOTween.To(()=> rimFlash.color,x=> rimFlash.color = x,new Color (0,0.2f,0.9f),0.2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InQuad);
		
	}
	
	/// <summary>
	/// Uses the same pattern as RimFlash, pulsing the gun material between two blues.
	/// </summary>
	public static void GunFlash(){
		
		gunFlash.color = new Color (0.2f,0.2f,0.8f);
		DOTween.To(()=> gunFlash.color,x=> gunFlash.color = x,new Color (0.2f,0.4f,1),0.2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InQuad);
	}

	/// <summary>
	/// Reads the current group name and sets the path material's color texture and _BumpMap normal
	/// texture to the matching pair. The checks are separate ifs, but the names all differ, so at
	/// most one matches. For any other name, including a lowercase one, the material keeps whatever
	/// textures it already had.
	/// </summary>
	public static void AssignTextures(){
		
		groupName = MadLevel.currentGroupName;
		
		if (groupName == "MARS"){ 
			pathMat.mainTexture = marsPathCol; pathMat.SetTexture ("_BumpMap",marsPathNor); }
		
		if (groupName == "JUPITER"){ 
			pathMat.mainTexture = jupiterPathCol; pathMat.SetTexture ("_BumpMap",jupiterPathNor); }
		
		if (groupName == "MERCURY"){
			pathMat.mainTexture = mercuryPathCol; pathMat.SetTexture ("_BumpMap",mercuryPathNor);			
		}
		
		if (groupName == "SATURN"){
			pathMat.mainTexture = saturnPathCol; pathMat.SetTexture ("_BumpMap",saturnPathNor);			
		}
		
		if (groupName == "VENUS"){ 
			pathMat.mainTexture = venusPathCol; pathMat.SetTexture ("_BumpMap",venusPathNor);			
		}
		
		if (groupName == "NEPTUNE"){ 
			pathMat.mainTexture = neptunePathCol; pathMat.SetTexture ("_BumpMap",neptunePathNor);			
		}
		
		if (groupName == "URANUS"){ 
			pathMat.mainTexture = uranusPathCol; pathMat.SetTexture ("_BumpMap",uranusPathNor);			
		}
		
		if (groupName == "PLUTO"){
			pathMat.mainTexture = plutoPathCol; pathMat.SetTexture ("_BumpMap",plutoPathNor);			
		}
		
		
	}
	

}
