/*
 * Saves and restores a UI Text's alignment, horizontal and vertical overflow, font style and
 * hideFlags through ES2, but not its text or font. Read(reader) gets an instance and fills it
 * through the two-argument overload.
 */
using UnityEngine;
using UnityEngine.UI;

public class ES2UserType_UnityEngineUIText : ES2Type 
{
	public ES2UserType_UnityEngineUIText() : base(typeof(UnityEngine.UI.Text))
    {
		
	}

	public override void Write(System.Object obj, ES2Writer writer)
	{
		UnityEngine.UI.Text instance = (UnityEngine.UI.Text)obj;
	    
	    // This order must match Read(reader, c), which reads the same five enum values in
	    // sequence.
	    writer.Write(instance.alignment);
	    writer.Write(instance.horizontalOverflow);
	    writer.Write(instance.verticalOverflow);
	    writer.Write(instance.fontStyle);
	    writer.Write(instance.hideFlags);
	}

	public override object Read(ES2Reader reader)
	{
		UnityEngine.UI.Text instance = GetOrCreate<UnityEngine.UI.Text>();
		Read(reader, instance);
		return instance;
	}

    public override void Read(ES2Reader reader, object c)
    {
        UnityEngine.UI.Text instance = (UnityEngine.UI.Text)c;
	    
	    instance.alignment = reader.Read<UnityEngine.TextAnchor>();
	    instance.horizontalOverflow = reader.Read<UnityEngine.HorizontalWrapMode>();
	    instance.verticalOverflow = reader.Read<UnityEngine.VerticalWrapMode>();
	    instance.fontStyle = reader.Read<UnityEngine.FontStyle>();
	    instance.hideFlags = reader.Read<UnityEngine.HideFlags>();
    }
}
