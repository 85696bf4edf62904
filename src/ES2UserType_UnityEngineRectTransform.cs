/*
 * Serializes only a RectTransform's hideFlags through ES2, so its size, anchors and position are
 * not stored. Read(reader) gets an instance and delegates to the two-argument overload, which
 * assigns the single enum value back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ES2UserType_UnityEngineRectTransform : ES2Type 
{
	public ES2UserType_UnityEngineRectTransform() : base(typeof(UnityEngine.RectTransform))
    {
		
	}

	public override void Write(System.Object obj, ES2Writer writer)
	{
		UnityEngine.RectTransform instance = (UnityEngine.RectTransform)obj;
	    
	    writer.Write(instance.hideFlags);
	}

	public override object Read(ES2Reader reader)
	{
		UnityEngine.RectTransform instance = GetOrCreate<UnityEngine.RectTransform>();
		Read(reader, instance);
		return instance;
	}

    public override void Read(ES2Reader reader, object c)
    {
        UnityEngine.RectTransform instance = (UnityEngine.RectTransform)c;
	    
	    instance.hideFlags = reader.Read<UnityEngine.HideFlags>();
    }
}
