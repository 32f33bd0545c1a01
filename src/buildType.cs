/// <summary>
/// Which tilt axis Movement reads: x on a device build, y in the editor.
/// </summary>
public enum buildType { build, editor }
