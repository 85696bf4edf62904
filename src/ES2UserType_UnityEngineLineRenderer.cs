/*
 * Saves and restores a LineRenderer's width, colour, geometry, rendering, lighting and sorting
 * settings, plus its point positions, through the ES2 writer and reader. Write emits the values in
 * a fixed order, and the two-argument Read assigns them back in that same order, because the
 * stream holds no field names to match on.
 */
using UnityEngine;

public class ES2UserType_UnityEngineLineRenderer : ES2Type 
{
	public ES2UserType_UnityEngineLineRenderer() : base(typeof(UnityEngine.LineRenderer))
    {
		
	}

	/// <summary>
	/// obj must be a LineRenderer, or the cast throws InvalidCastException. Each Write here pairs
	/// with a typed Read in the same slot of Read(reader, c), so adding, removing or reordering a
	/// line means changing both methods together.
	/// </summary>
	public override void Write(System.Object obj, ES2Writer writer)
	{
		UnityEngine.LineRenderer instance = (UnityEngine.LineRenderer)obj;
	    
	    writer.Write(instance.startWidth);
	    writer.Write(instance.endWidth);
	    writer.Write(instance.widthMultiplier);
	    writer.Write(instance.startColor);
	    writer.Write(instance.endColor);
	    writer.Write(instance.colorGradient);
	    writer.Write(instance.positionCount);
	    writer.Write(instance.useWorldSpace);
	    writer.Write(instance.loop);
	    writer.Write(instance.numCornerVertices);
	    writer.Write(instance.numCapVertices);
	    writer.Write(instance.textureMode);
	    writer.Write(instance.alignment);
	    writer.Write(instance.enabled);
	    writer.Write(instance.shadowCastingMode);
	    writer.Write(instance.receiveShadows);
	    writer.Write(instance.material);
	    writer.Write(instance.sharedMaterial);
	    writer.Write(instance.materials);
	    writer.Write(instance.sharedMaterials);
	    writer.Write(instance.lightmapIndex);
	    writer.Write(instance.realtimeLightmapIndex);
	    writer.Write(instance.lightmapScaleOffset);
	    writer.Write(instance.motionVectorGenerationMode);
	    writer.Write(instance.realtimeLightmapScaleOffset);
	    writer.Write(instance.lightProbeUsage);
	    writer.Write(instance.lightProbeProxyVolumeOverride);
	    writer.Write(instance.probeAnchor);
	    writer.Write(instance.reflectionProbeUsage);
	    writer.Write(instance.sortingLayerName);
	    writer.Write(instance.sortingLayerID);
	    writer.Write(instance.sortingOrder);
	    // These four values were already written above, so the stream holds each of them twice,
	    // and Read must consume both copies in the same slots to stay aligned.
	    writer.Write(instance.lightmapScaleOffset);
	    writer.Write(instance.probeAnchor);
	    writer.Write(instance.shadowCastingMode);
	    writer.Write(instance.lightProbeUsage);
	    // The array is sized from positionCount, so GetPositions copies exactly the current
	    // points; with a count of zero, an empty array is written.
	    UnityEngine.Vector3[] positions = (new UnityEngine.Vector3[instance.positionCount]);
	    instance.GetPositions(positions);
	    writer.Write(positions);
	}

	public override object Read(ES2Reader reader)
	{
		// All assignments happen in the two-argument overload, on the instance that GetOrCreate
		// returns.
		UnityEngine.LineRenderer instance = GetOrCreate<UnityEngine.LineRenderer>();
		Read(reader, instance);
		return instance;
	}

    public override void Read(ES2Reader reader, object c)
    {
        UnityEngine.LineRenderer instance = (UnityEngine.LineRenderer)c;
	    
	    instance.startWidth = reader.Read<System.Single>();
	    instance.endWidth = reader.Read<System.Single>();
	    instance.widthMultiplier = reader.Read<System.Single>();
	    instance.startColor = reader.Read<UnityEngine.Color>();
	    instance.endColor = reader.Read<UnityEngine.Color>();
	    instance.colorGradient = reader.Read<UnityEngine.Gradient>();
	    // The count is set here, and the points come later from SetPositions with the array read
	    // at the end. For example, a saved count of 3 followed by a 3-element array restores the
	    // same three points.
	    instance.positionCount = reader.Read<System.Int32>();
	    instance.useWorldSpace = reader.Read<System.Boolean>();
	    instance.loop = reader.Read<System.Boolean>();
	    instance.numCornerVertices = reader.Read<System.Int32>();
	    instance.numCapVertices = reader.Read<System.Int32>();
	    instance.textureMode = reader.Read<UnityEngine.LineTextureMode>();
	    instance.alignment = reader.Read<UnityEngine.LineAlignment>();
	    instance.enabled = reader.Read<System.Boolean>();
	    instance.shadowCastingMode = reader.Read<UnityEngine.Rendering.ShadowCastingMode>();
	    instance.receiveShadows = reader.Read<System.Boolean>();
	    instance.material = reader.Read<UnityEngine.Material>();
	    instance.sharedMaterial = reader.Read<UnityEngine.Material>();
	    instance.materials = reader.ReadArray<UnityEngine.Material>();
	    instance.sharedMaterials = reader.ReadArray<UnityEngine.Material>();
	    instance.lightmapIndex = reader.Read<System.Int32>();
	    instance.realtimeLightmapIndex = reader.Read<System.Int32>();
	    instance.lightmapScaleOffset = reader.Read<UnityEngine.Vector4>();
	    instance.motionVectorGenerationMode = reader.Read<UnityEngine.MotionVectorGenerationMode>();
	    instance.realtimeLightmapScaleOffset = reader.Read<UnityEngine.Vector4>();
	    instance.lightProbeUsage = reader.Read<UnityEngine.Rendering.LightProbeUsage>();
	    instance.lightProbeProxyVolumeOverride = reader.Read<UnityEngine.GameObject>();
	    instance.probeAnchor = reader.Read<UnityEngine.Transform>();
	    instance.reflectionProbeUsage = reader.Read<UnityEngine.Rendering.ReflectionProbeUsage>();
	    instance.sortingLayerName = reader.Read<System.String>();
	    instance.sortingLayerID = reader.Read<System.Int32>();
	    instance.sortingOrder = reader.Read<System.Int32>();
	    // These are the second copies of values assigned earlier; the later assignment is the one
	    // that stays.
	    instance.lightmapScaleOffset = reader.Read<UnityEngine.Vector4>();
	    instance.probeAnchor = reader.Read<UnityEngine.Transform>();
	    instance.shadowCastingMode = reader.Read<UnityEngine.Rendering.ShadowCastingMode>();
	    instance.lightProbeUsage = reader.Read<UnityEngine.Rendering.LightProbeUsage>();
	    // This comes last because Write emits the positions array last.
	    instance.SetPositions(reader.ReadArray<UnityEngine.Vector3>());
    }
}
