/*
 * Fixed-size array of story blocks by index; DrawableLoader sizes it to Config.MaxDrawables + 1
 * and fills it.
 */
using System.Reflection;

[DefaultMember("Item")]
internal sealed class DrawableTable {
	StoryBlock[] drawables;

	internal DrawableTable(int count) {
		drawables = new StoryBlock[count];
	}

	public StoryBlock GetDrawable(int index) {
		return drawables[index];
	}

	public void SetDrawable(int index, StoryBlock block) {
		drawables[index] = block;
	}
}
