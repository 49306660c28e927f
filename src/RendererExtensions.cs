using UnityEngine;

public static class RendererExtensions
    {
        //Returns the number of corners of the button that are within camera's bounds.
        private static int CountCornersVisibleFrom(this RectTransform rectTransform, Camera camera)
        {
			// Rect.Contains uses only x and y of the screen point, so depth is ignored.
			Rect screenBounds = new Rect(0f, 0f, Screen.width, Screen.height);

			Vector3[] objectCorners = new Vector3[4];
			rectTransform.GetWorldCorners(objectCorners);

			int visibleCorners = 0;
			foreach (Vector3 cornerPos in objectCorners)
			{
				Vector3 tempScreenPoint = camera.WorldToScreenPoint(cornerPos);
				if (screenBounds.Contains(tempScreenPoint))
				{
					visibleCorners++;
				}
			}
			return visibleCorners;
		}

        //Checks if the whole button is within camera's bounds.
        public static bool IsFullyVisibleFrom(this RectTransform rectTransform, Camera camera)
        {
			// All four corners must be on screen. A rect larger than the screen, with no corner
			// inside, also fails IsVisibleFrom.
			return rectTransform.CountCornersVisibleFrom(camera) == 4; //4 corners => fully visible
		}

        // Checks if any part is within camera's bounds.
        public static bool IsVisibleFrom(this RectTransform rectTransform, Camera camera)
        {
			return rectTransform.CountCornersVisibleFrom(camera) > 0; //more than 0, means visible
		}

    }
