/*
 * Moves the terrain's texture layer 1 into layer 2 when TerrainColour is called.
 */
using UnityEngine;

public class TerrainTextureChanger : MonoBehaviour
{
	public Terrain terrain;

	void Update ()
	{
	}

	static void UpdateTerrainTexture (TerrainData terrainData, int textureNumberFrom, int textureNumberTo)
	{
		float[,,] splatMap = terrainData.GetAlphamaps (0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);
		for (int y = 0; y < terrainData.alphamapWidth; ++y) 
		{
			for (int x = 0; x < terrainData.alphamapHeight; ++x) 
			{
				// The target keeps the larger weight and the source drops to 0, so from 0.7 and to
				// 0.2 give to 0.7 and from 0.
				splatMap [y, x, textureNumberTo] = Mathf.Max (splatMap [y, x, textureNumberFrom], splatMap [y, x, textureNumberTo]);
				splatMap [y, x, textureNumberFrom] = 0.0F;
			}
		}
		terrainData.SetAlphamaps (0, 0, splatMap);
	}

	public void TerrainColour ()
	{
		// This needs at least three terrain texture layers.
		UpdateTerrainTexture (terrain.terrainData, 1, 2);
	}
}
