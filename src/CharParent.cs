/*
 * Draws a string as a row of character tiles under this object. SetText reuses existing children
 * in order and creates new ones when the string is longer. It then sets each tile's sprite from
 * the character's position in _decode and tints it. Children past the string's length keep their
 * old content, and ClrText destroys all children.
 */
using UnityEngine;

public class CharParent : MonoBehaviour
{
	//---------------------初期化
	private static string _decode =
	" !\"" + "#$%&'" + "()*+," + "-./01" + "23456" + "789:;" +
	"<=>?@" + "ABCDE" + "FGHIJ" + "KLMNO" + "PQRST" + "UVWXY"
	+ "Z[\\]^" + "_`｡｢｣" + "､･ｦｧｨ" + "ｩｪｫｬｭ" + "ｮｯｰｱｲ" + "ｳｴｵｶｷ"
	+ "ｸｹｺｻｼ" + "ｽｾｿﾀﾁ" + "ﾂﾃﾄﾅﾆ" + "ﾇﾈﾉﾊﾋ" + "ﾌﾍﾎﾏﾐ" + "ﾑﾒﾓﾔﾕ"
	+ "ﾖﾗﾘﾙﾚ" + "ﾛﾜﾝﾞﾟ";

	//---------------------メイン処理
	//テキスト指定
	public void SetText(string text, float tr, float tg, float tb)
	{
		int _pos = 0;
		foreach (char _msg in text)
		{
			GameObject objCharChip = null;
			if(_pos < transform.childCount)
			{
				objCharChip = transform.GetChild(_pos).gameObject;
			}
			else
			{
				var objCharRes = Resources.Load("Prefabs/CharChip") as GameObject;
				// Characters are 8 pixels apart at scale 0.01, so the fifth character (_pos 4)
				// sits at local x 0.32.
				var posCharChip = new Vector3(_pos * 0.01f * 8.0f, 0, 0);

				objCharChip = Instantiate(objCharRes);
				objCharChip.transform.parent = transform;
				objCharChip.transform.localPosition = posCharChip;
				objCharChip.transform.localRotation = Quaternion.Euler(0, 0, 0);
				objCharChip.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			}

			// A character absent from _decode gives index -1.
			int idx = _decode.IndexOf(_msg);
			CharChip _ChipOBJ = objCharChip.GetComponent<CharChip>();
			_ChipOBJ.SetChar(idx);

			objCharChip.GetComponent<SpriteRenderer>().color = new Color(tr, tg, tb, 1.0f);

			_pos += 1;
		}
	}

	//テキストクリア
	public void ClrText()
	{
		foreach (Transform _child in transform)
		{
			// Destroy is deferred to the end of the frame, so childCount still counts these
			// children until then.
			Destroy(_child.gameObject);
		}
	}
}
