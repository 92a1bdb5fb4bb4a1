/*
 * Sets this tile's sprite by index: all sprites under Images are loaded and the one whose name
 * ends with the index is assigned, or null if none matches.
 */
using UnityEngine;

public class BGChip : MonoBehaviour
{
	//---------------------初期化
	//---------------------メイン処理

	//---------------------サブルーチン
	//チップ番号指定
	public void SetChip(int idx) 
	{
		var _str = "game_backg_" + idx;
		var _sprite_renderer = GetComponent<SpriteRenderer>();
		Sprite[] _sprites = Resources.LoadAll<Sprite>("Images/");
		Sprite _sprite = System.Array.Find(_sprites, sprite => sprite.name.Equals(_str));
		_sprite_renderer.sprite = _sprite;
	}
}
