/*
 * Sets this character tile's sprite by index: all sprites under Images are loaded and the one
 * named for the index is assigned, or null if none matches.
 */
using UnityEngine;

public class CharChip : MonoBehaviour
{
	//---------------------初期化
	//---------------------メイン処理

	//---------------------サブルーチン
	//チップ番号指定
	public void SetChar(int idx) 
	{
		var _str = "font_" + idx;
		var _sprite_renderer = GetComponent<SpriteRenderer>();
		Sprite[] _sprites = Resources.LoadAll<Sprite>("Images/");
		Sprite _sprite = System.Array.Find(_sprites, sprite => sprite.name.Equals(_str));
		_sprite_renderer.sprite = _sprite;
	}
}
