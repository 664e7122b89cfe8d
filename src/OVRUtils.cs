/*
 * Static helpers set a GameObject's local position, rotation and scale, while Blit and DrawQuad
 * copy one render texture into another through a material. Blit makes dest the target, exposes
 * source as the global _MainTex, switches to an orthographic projection and draws one quad per
 * material pass.
 */
using UnityEngine;

public class OVRUtils {
	/// <summary>
	/// Sets the local transform to identity.
	/// </summary>
	/// <param name="gameObject">Game object.</param>
	public static void SetLocalTransformIdentity(ref GameObject gameObject)
	{
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Sets the local transform.
	/// </summary>
	/// <param name="gameObject">Game object.</param>
	/// <param name="xfrm">Xfrm.</param>
    public static void SetLocalTransform(ref GameObject gameObject, ref Transform xfrm)
	{
		gameObject.transform.localPosition = xfrm.position;
		gameObject.transform.localRotation = xfrm.rotation;
		gameObject.transform.localScale = xfrm.localScale;
	}

    // Blit utility
    public void Blit(RenderTexture source, RenderTexture dest, Material m, bool flip)
    {

        RenderTexture.active = dest;
        source.SetGlobalShaderProperty("_MainTex");
        GL.PushMatrix();
        // LoadOrtho maps 0..1 onto the whole target, so the unit quad from DrawQuad covers all of
        // dest.
        GL.LoadOrtho();

        // Each pass draws the quad again into dest, so a two-pass material draws it twice.
        for (int i = 0; i < m.passCount; ++i)
        {
            m.SetPass(i);
            DrawQuad(flip);
        }

        // This restores the matrices saved by PushMatrix, but RenderTexture.active still points at
        // dest afterwards.
        GL.PopMatrix();
    }

    public void DrawQuad(bool flip)
    {
        GL.Begin(GL.QUADS);
        // With flip, vertex (0,0) samples v=1 and (0,1) samples v=0, which mirrors the image
        // vertically.
        if (flip)
        {
            GL.TexCoord2(0.0f, 1.0f);
            GL.Vertex3(0f, 0f, 0.1f);
            GL.TexCoord2(1.0f, 1.0f);
            GL.Vertex3(1f, 0f, 0.1f);
            GL.TexCoord2(1.0f, 0.0f);
            GL.Vertex3(1f, 1f, 0.1f);
            GL.TexCoord2(0.0f, 0.0f);
            GL.Vertex3(0f, 1f, 0.1f);
        }
        else
        {
            GL.TexCoord2(0.0f, 0.0f);
            GL.Vertex3(0f, 0f, 0.1f);
            GL.TexCoord2(1.0f, 0.0f);
            GL.Vertex3(1f, 0f, 0.1f);
            GL.TexCoord2(1.0f, 1.0f);
            GL.Vertex3(1f, 1f, 0.1f);
            GL.TexCoord2(0.0f, 1.0f);
            GL.Vertex3(0f, 1f, 0.1f);
        }
        GL.End();
    }



}
