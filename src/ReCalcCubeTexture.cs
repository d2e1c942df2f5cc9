/*
 * Rewrites the UVs of this object's cube mesh so that a repeating texture tiles in proportion to
 * its local scale instead of stretching. Start records the scale. reCalcCubeTexture does nothing
 * until the scale differs from the one last seen. At scale (1,1,1) it puts back the built-in cube
 * mesh instead.
 */
using UnityEngine;

public class ReCalcCubeTexture : MonoBehaviour
{
	private Vector3 currentScale = new Vector3();
	
	void Start()
	{
		currentScale = transform.localScale;	
	}
	
	public void reCalcCubeTexture() 
	{
		if(currentScale != transform.localScale){
			currentScale = transform.localScale;
			if(currentScale == Vector3.one){
				// A temporary primitive cube provides the built-in mesh and is then destroyed at
				// once.
				GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
				DestroyImmediate(GetComponent(typeof(MeshFilter)));
				gameObject.AddComponent<MeshFilter>();
				GetComponent<MeshFilter>().sharedMesh = cube.GetComponent<MeshFilter>().sharedMesh;
				DestroyImmediate(cube);
				return;
			}
			float textureX = currentScale.x;
			float textureZ = currentScale.z;
			float textureY = currentScale.y;
			
			// Reading mesh gives this filter its own copy, so the UV edits leave other cubes
			// unchanged.
			Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
			Vector2[] uvs = mesh.uv;
			
			// Each face set here spans 0 up to two scaled side lengths; for example, scale (3,2,1)
			// makes these faces run U 0 to 3 and V 0 to 2, tiling three by two.
			uvs[2] =  new Vector2(0, textureY);
			uvs[3] =  new Vector2(textureX, textureY);
			uvs[0] =  new Vector2(0, 0);
			uvs[1] =  new Vector2(textureX, 0);
			
			uvs[6] =  new Vector2(0, textureY);
			uvs[7] =  new Vector2(textureX, textureY);
			uvs[10] =  new Vector2(0, 0);
			uvs[11] =  new Vector2(textureX, 0);
			
			uvs[19] =  new Vector2(0, textureY);
			uvs[17] =  new Vector2(textureZ, textureY);
			uvs[16] =  new Vector2(0, 0);
			uvs[18] =  new Vector2(textureZ, 0);
			
			uvs[23] =  new Vector2(0, textureY);
			uvs[21] =  new Vector2(textureZ, textureY);
			uvs[20] =  new Vector2(0, 0);
			uvs[22] =  new Vector2(textureZ, 0);
						
			uvs[4] = new Vector2(0, textureZ);
			uvs[5] = new Vector2(textureX, textureZ);
			uvs[8] = new Vector2(0, 0);
			uvs[9] = new Vector2(textureX, 0);
			uvs[15] = new Vector2(0, textureZ);
			uvs[13] = new Vector2(textureX, textureZ);
			uvs[12] = new Vector2(0, 0);
			uvs[14] = new Vector2(textureX, 0);
			
			mesh.uv = uvs;
			mesh.name = "Cube Instance";
			// UVs above 1 only tile under Repeat wrap mode. This changes the shared texture for
			// every user.
			if(renderer.sharedMaterial.mainTexture.wrapMode != TextureWrapMode.Repeat){
				renderer.sharedMaterial.mainTexture.wrapMode = TextureWrapMode.Repeat;
			}
		}
	}	
}
