/*
 * Draws full-target quads into RenderTextures with hidden shaders to copy a texture, blend two by
 * a numbered mode, or run a caller's material over a texture. Each blend first copies the texture
 * it reads into a temporary RenderTexture, so the shader samples a copy rather than the target it
 * draws into, and releases the copy afterwards. Materials are created on first use and cached in
 * static fields. Each method leaves RenderTexture.active set to its destination.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TextureProcessing {
	/// <summary>
	/// Holds one material per blend mode, indexed by (int)BlendModes. It stays null until the first
	/// GetBlendMaterial call fills all 28 entries.
	/// </summary>
	private static Material[] blendMaterials = null;
	private static Material copyMaterial = null;

	public static void BlendTextures(RenderTexture source, RenderTexture destination, BlendModes mode, float opacity) {
		Material blendMaterial = GetBlendMaterial(mode);
		// Same size as the destination and with no depth buffer, it holds the destination's
		// current pixels. The shader can then read the original while it writes over the
		// destination.
		RenderTexture copyOfDestination = RenderTexture.GetTemporary(destination.width, destination.height, 0);

		CopyTexture(destination, copyOfDestination);

		RenderTexture.active = destination;

		// These property names must match those the blend shaders read.
		blendMaterial.SetFloat("__Opacity", opacity);
		blendMaterial.SetTexture("__OriginalTexture", copyOfDestination);
		blendMaterial.SetTexture("__BlendTexture", source);

	    // LoadOrtho maps 0 to 1 onto the whole target, so DrawQuad's unit quad covers it. The push
	    // and pop restore the caller's matrices.
	    GL.PushMatrix();
		GL.LoadOrtho();

		// Each pass of the material draws the quad once, in pass order.
		for (int i = 0; i < blendMaterial.passCount; i++) {
			blendMaterial.SetPass(i);
			DrawQuad();
		}

		GL.PopMatrix();

		// The temporary must be released after drawing, or it stays reserved.
		RenderTexture.ReleaseTemporary(copyOfDestination);
	}

	/// <summary>
	/// Copying into a destination-sized RenderTexture stretches the Texture2D to the destination's
	/// size, and the RenderTexture overload then does the blend.
	/// </summary>
	public static void BlendTextures(Texture2D source, RenderTexture destination, BlendModes mode, float opacity) {
		RenderTexture copyOfDestination = RenderTexture.GetTemporary(destination.width, destination.height, 0);
		
		CopyTexture(source, copyOfDestination);

		BlendTextures(copyOfDestination, destination, mode, opacity);

		RenderTexture.ReleaseTemporary(copyOfDestination);
	}

	public static void CopyTexture(Texture source, RenderTexture destination) {
		Material copyMaterial = GetCopyMaterial();

		RenderTexture.active = destination;

		// The copy shader takes its input from a global texture, not a material property, so this
		// texture stays set globally after the call.
		Shader.SetGlobalTexture("__CopyTexture", source);

	    GL.PushMatrix();
		GL.LoadOrtho();

		for (int i = 0; i < copyMaterial.passCount; i++) {
			copyMaterial.SetPass(i);
			DrawQuad();
		}

		GL.PopMatrix();
	}

	public static void BlendTexturesWithMaterial(Material material, RenderTexture source, RenderTexture destination) {
		// This copy is sized like the source, not the destination, and is what the material sees
		// as _MainTex.
		RenderTexture copyOfSource = RenderTexture.GetTemporary(source.width, source.height, 0);

		CopyTexture(source, copyOfSource);

		RenderTexture.active = destination;

		material.SetTexture("_MainTex", copyOfSource);

	    GL.PushMatrix();
		GL.LoadOrtho();

		for (int i = 0; i < material.passCount; i++) {
			material.SetPass(i);
			DrawQuad();
		}

		GL.PopMatrix();

		RenderTexture.ReleaseTemporary(copyOfSource);
	}

	private static Material GetBlendMaterial(BlendModes mode) {
		// (int)mode must be 0 to 27, or the array lookup throws.
		int materialIndex = (int)mode;

		if (blendMaterials != null) {
			return blendMaterials[materialIndex];
		} else {
			// Hardcoded atm, add new blend mode like so:

			ArrayList shaderList = new ArrayList();

			// 00:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Normal")));

			// 01:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Lighten")));

			// 02:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Darken")));

			// 03:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Multiply")));

			// 04:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-MultiplyDouble")));

			// 05:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Average")));
			
			// 06:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Add")));

			// 07:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-AddSmooth")));

			// 08:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Subtract")));

			// 09:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Difference")));

			// 10:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Negation")));

			// 11:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Screen")));

			// 12:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Exclusion")));

			// 13:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Overlay")));

			// 14:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-SoftLight")));

			// 15:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-HardLight")));

			// 16:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-ColorDodge")));

			// 17:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-ColorBurn")));

			// 18:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-LinearDodge")));

			// 19:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-LinearBurn")));

			// 20:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-LinearLight")));

			// 21:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-VividLight")));

			// 22:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-PinLight")));

			// 23:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-HardMix")));

			// 24:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Reflect")));

			// 25:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Glow")));

			// 26:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Phoenix")));

			// 27:
			shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Opacity")));

			// Keeps the array at exactly 28 entries, filling any gap with Normal materials, so
			// every index from 0 to 27 stays valid.
			while (shaderList.Count != 28)
				shaderList.Add(new Material(Shader.Find("Hidden/TextureBlend-Normal")));

			blendMaterials = shaderList.ToArray(typeof(Material)) as Material[];
			
			// HideAndDontSave keeps the cached materials out of the editor hierarchy and out of
			// saved scenes.
			for (int i = 0; i < blendMaterials.Length; i++) {
				blendMaterials[i].hideFlags = HideFlags.HideAndDontSave;
			}

			return blendMaterials[materialIndex];
		}
	}

	private static Material GetCopyMaterial () {
		// The material is created on first use and reused afterwards.
		if (copyMaterial == null) {
			copyMaterial = new Material(Shader.Find("Hidden/TextureBlend-Copy"));
			copyMaterial.hideFlags = HideFlags.HideAndDontSave;
		}

		return copyMaterial;
	}

	// Draw a full screen quad
	private static void DrawQuad () {
		// The corners (0,0) to (1,1) carry matching texture coordinates. This fills the ortho view
		// set by the caller, and each corner samples the matching corner of the texture.
		GL.Begin(GL.QUADS);
		GL.TexCoord2( 0.0f, 0.0f ); GL.Vertex3( 0.0f, 0.0f, 0.1f );
		GL.TexCoord2( 1.0f, 0.0f ); GL.Vertex3( 1.0f, 0.0f, 0.1f );
		GL.TexCoord2( 1.0f, 1.0f ); GL.Vertex3( 1.0f, 1.0f, 0.1f );
		GL.TexCoord2( 0.0f, 1.0f ); GL.Vertex3( 0.0f, 1.0f, 0.1f );
		GL.End();
	}
}
