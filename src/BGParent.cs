/*
 * Builds and manages a w by h grid of background tiles under this object. ChangeScr destroys the
 * old grid, creates new tiles and stores each at y*w+x in chipGO. SetChip and FillChip restyle
 * tiles through that index, OfsBG moves the grid and shows only tiles inside a fixed window, and
 * PrioBG sets draw order. ChangeScr must run first, because bgw and bgh come from it.
 */
using UnityEngine;

public class BGParent : MonoBehaviour
{
	int bgw;
	int bgh;
	/// <summary>
	/// Flat tile store indexed y*bgw+x, so w*h must stay within its 16383 entries.
	/// </summary>
	GameObject[] chipGO = new GameObject[16383];
	//---------------------初期化
	//---------------------メイン処理
	//BG画面作成
	public void ChangeScr(int w, int h)
	{
		GameObject _objBGChip = null;

		ClrBG();

		for(int _y = 0; _y < h; _y++)
		{
			for(int _x = 0; _x < w; _x++)
			{
				var _objBGRes = Resources.Load("Prefabs/BGChip") as GameObject;
				// Tiles are 16 by 8 pixels at scale 0.01, so tile (3,2) sits at local (0.48,
				// 0.16).
				var _posBGChip = new Vector3(_x * 0.01f * 16.0f, _y * 0.01f * 8.0f, 0.0f);

				_objBGChip = Instantiate(_objBGRes);
				_objBGChip.name = "BGChip_" + _y + "_" + _x;
				_objBGChip.transform.parent = transform;
				_objBGChip.transform.localPosition = _posBGChip;
				_objBGChip.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

				chipGO[_y * w + _x] = _objBGChip;
			}
		}

		bgw = w;
		bgh = h;
	}

	//---------------------サブルーチン
	//チップ変更
	public void SetChip(int x, int y, int num, float tr, float tg, float tb)
	{
		BGChip _ChipOBJ = chipGO[y * bgw + x].GetComponent<BGChip>();
		_ChipOBJ.SetChip(num);

		chipGO[y * bgw + x].GetComponent<SpriteRenderer>().color = new Color(tr, tg, tb, 1.0f);
	}

	//チップ一括変更
	public void FillChip(int sx, int sy, int ex, int ey, int num, float tr, float tg, float tb)
	{
		for(int _y = sy; _y <= ey; _y++)
		{
			for(int _x = sx; _x <= ex; _x++)
			{
				SetChip(_x, _y, num, tr, tg, tb);
			}
		}
	}

	//BG削除
	public void ClrBG()
	{
		for(int _y = 0; _y < bgh; _y++)
		{
			for(int _x = 0; _x < bgw; _x++)
			{
				// Destroy only acts at the end of the frame, so deactivating hides the tile at
				// once.
				chipGO[_y * bgw + _x].SetActive(false);
				Destroy(chipGO[_y * bgw + _x]);
			}
		}
	}

	//BG移動
	public void OfsBG(Vector3 pos)
	{
		int _y;
		int _x;

		float _posx = transform.position.x;
		float _posy = transform.position.y;

		transform.position = pos;

		// Tiles are shown or hidden again only when the position's hundredths, taken modulo the
		// tile size (16 across, 8 up), differ between the old and new position.
		if((int)Mathf.Floor(_posx * 100) % 16 != (int)Mathf.Floor(pos.x * 100) % 16 || (int)Mathf.Floor(_posy * 100) % 8 != (int)Mathf.Floor(pos.y * 100) % 8)
		{
			for(_y = 0; _y < bgh; _y++)
			{
				for(_x = 0; _x < bgw; _x++)
				{
					float _x2 = transform.position.x + _x * 0.16f;
					float _y2 = transform.position.y + _y * 0.08f;

					if(chipGO[_y * bgw + _x].activeSelf)
					{
						// The visible window in world units is x in [-1.36, 1.2) and y in [-2.08,
						// 2.0); tiles leaving it are deactivated and tiles entering it are
						// reactivated.
						if(_x2 < -1.36f || 1.2f <= _x2 || _y2 < -2.08f || 2.0f <= _y2)
						{
							chipGO[_y * bgw + _x].SetActive(false);
						}
					}
					else
					{
						if(-1.36f <= _x2 && _x2 < 1.2f && -2.08f <= _y2 && _y2 < 2.0f)
						{
							chipGO[_y * bgw + _x].SetActive(true);
						}
					}
				}
			}
		}
	}

	//プライオリティ変更
	public void PrioBG(int prio)
	{
		for(int _y = 0; _y < bgh; _y++)
		{
			for(int _x = 0; _x < bgw; _x++)
			{
				chipGO[_y * bgw + _x].GetComponent<SpriteRenderer>().sortingOrder = prio;
			}
		}
	}
}
