/*
 * Maps points from the 720x1280 design space onto the main camera, with the origin at bottom-left
 * as in screen pixels. It fits the largest rectangle of the design ratio, centred on the screen,
 * and converts through ScreenToWorldPoint. The rest are index helpers for row-major grids.
 */
using UnityEngine;

public class MyUtils : MonoBehaviour {
	public static Vector3 getWorldPoint(float designX, float designY) {
		float designWidth = Global.DESIGN_SCREEN_WIDTH;
		float designHeight = Global.DESIGN_SCREEN_HEIGHT;
		float designScreenRatio = designWidth / designHeight;

		float actualScreenRatio = (float) Camera.main.pixelWidth / (float) Camera.main.pixelHeight;
		
		float actualWidth = Camera.main.pixelWidth;
		float actualHeight = Camera.main.pixelHeight;
		// E.g. on 1200x1600 pixels the ratio 0.75 exceeds 0.5625, so the area is 900x1600 with a
		// 150-pixel side margin, and design x 720 lands on pixel 1050.
		if (actualScreenRatio == designScreenRatio) {
			actualWidth = Camera.main.pixelWidth;
			actualHeight = Camera.main.pixelHeight;
		}
		else if (actualScreenRatio > designScreenRatio) {
			actualHeight = Camera.main.pixelHeight;
			actualWidth = actualHeight * designScreenRatio;
		}
		else if (actualScreenRatio < designScreenRatio) {
			actualWidth = Camera.main.pixelWidth;
			actualHeight = actualWidth / designScreenRatio;
		}
		
		float xMargin = (Camera.main.pixelWidth - actualWidth) / 2f;
		float yMargin = (Camera.main.pixelHeight - actualHeight) / 2f;
		
		float actualX = actualWidth * designX / designWidth;
		float actualY = actualHeight * designY / designHeight;
		
		float worldX = xMargin + actualX;
		float worldY = yMargin + actualY;
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint(new Vector3(worldX, worldY, Camera.main.nearClipPlane));
		
		// z is set to nearClipPlane, so callers that assign this to transform.position put objects
		// at that depth.
		return new Vector3(worldPoint.x, worldPoint.y, Camera.main.nearClipPlane);
	}
	
	/// <summary>
	/// Row-major: with 3 columns, index 7 is row 2, column 1, and map2DTo1D(2, 1, 3) gives 7 back.
	/// </summary>
	public static int mapToRow(int index, int numCols) {
		return index / numCols;
	}
	
	public static int mapToCol(int index, int numCols) {
		return index % numCols;
	}
	
	public static int map2DTo1D(int row, int col, int numCols) {
		return col + (row * numCols);
	}
}
