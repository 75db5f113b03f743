/// <summary>
/// How the navigator's item list panel lists its items.
/// </summary>
internal enum ItemListMode
{
}
