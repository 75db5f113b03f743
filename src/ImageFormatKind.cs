/// <summary>
/// Image file formats told apart by extension; Mng is the encrypted format.
/// </summary>
internal enum ImageFormatKind
{
	Unsupported,
	Png,
	Gif,
	Jpg,
	Bmp,
	Ico,
	Mng
}
