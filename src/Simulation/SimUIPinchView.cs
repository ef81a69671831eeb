/*
 * Drags, flings and pinch-zooms a content transform inside a view rectangle, with a rubber-band
 * spring or a hard stop at each edge. Position is kept as scrollAmount_, an offset from the view's
 * top-left corner (viewRect.xMin, yMax), and scale is kept in localScale_. Each Update either
 * feeds touch input through updateTouch_ or resyncs from the transform in initialize_, then
 * updateScroll_ writes currentPosition and currentScale to the transform and to every follower.
 * updateTouch_ integrates velocity into scrollAmount_, and updateCurrentPosition_ then enforces
 * the edges and sets the corner flags.
 */
using UnityEngine;
using DRAROTEC;
using System.Collections.Generic;

namespace Simulation
{
	public class SimUIPinchView : MonoBehaviour
	{
		/// <summary>
		/// breakTime_ starts at scrollBreakTime and each frame drops by dt times min((breakTime_ +
		/// scrollBreakSoftage) / scrollBreakTime, 1) raised to scrollBreakMomentum. With the
		/// defaults 0.4, 0.75 and 0.8, that ratio is at least 2.875 while breakTime_ is positive,
		/// so the factor stays at 1 and a fling fades linearly over 0.4 s.
		/// </summary>
		public float			scrollBreakTime			= 0.4f;
		public float			scrollBreakMomentum		= 0.8f;
		public float			scrollBreakSoftage		= 0.75f;
		
		/// <summary>
		/// touchRect is in GUI coordinates with a top-left origin and is tested against where a
		/// touch began. scrollRect is the content's unscaled extent, and viewRect is the local
		/// window its edges are held against.
		/// </summary>
		public Rect				touchRect				= new Rect();
		public Rect				viewRect				= new Rect(); // Local.(World == Transform.position)
		public Rect				scrollRect				= new Rect();
		public bool				enablePinch				= false;
		public Vector3			scaleMax				= new Vector3( 1f, 1f, 1f);
		public Vector3			scaleMin				= new Vector3(0.3125f, 0.3125f, 1f);
		public Vector3			positionInitialize		= new Vector3( 0f, 0f, 0f);
		public Vector3			scaleInitialize			= new Vector3( 1f, 1f, 1f);
		
		public bool				touchable				= true;
		
		/// <summary>
		/// springStrength is the fraction of a released overshoot removed per second (10 is about a
		/// sixth per frame at 60 fps). springMoveableRate is the distance at which GetSpringBias
		/// saturates, and springBiasBase is the share of a small drag overshoot that is shown.
		/// </summary>
		public float			springStrength			= 10.0f;
		public float			springMoveableRate		= 120.0f;
		public float			springBiasBase			= 0.4f;
		public bool				isSpringTop				= true;
		public bool				isSpringBottom			= true;
		public bool				isSpringLeft			= false;
		public bool				isSpringRight			= false;
		
		public bool touchLeftCorner					{ get { return touchLeftCorner_;	} }
		public bool touchTopCorner					{ get { return touchTopCorner_;		} }
		public bool touchRightCorner				{ get { return touchRightCorner_;	} }
		public bool touchBottomCorner				{ get { return touchBottomCorner_;	} }
		bool 								touchLeftCorner_ = false;
		bool 								touchTopCorner_ = false;
		bool 								touchRightCorner_ = false;
		bool 								touchBottomCorner_ = false;
		
		Vector3							scrollAmount_		= new Vector3();
		Vector3							currentPosition_	= new Vector3();
		Vector3							localScale_ 		= new Vector3();
		Vector3							velocity_   		= new Vector3();
		float							breakTime_  		= 0f;
		Vector3							velocityAverage_ 	= new Vector3();
		/// <summary>
		/// The running velocity average becomes (5 * old + new) / 6 each frame with this value of
		/// 6.
		/// </summary>
		int								velocityAverageNum_ = 6;
		bool							isMove_ 			= false;
		bool							isOutRange_ 		= false;
		bool							isScrolling_ 		= false;
		/// <summary>
		/// Clamps newScale using the x components of scaleMin and scaleMax, then moves the position
		/// so the point at center stays put. Example: with scale 0.5, newScale 0.25 and scaleMin.x
		/// 0.3125, the ratio is 0.625, so a position 100 units from center moves to 62.5. When
		/// clamped, the whole limit vector, including z, becomes the scale.
		/// </summary>
		public void ZoomScale(Vector3 center, float newScale)
		{
			var scale = newScale / localScale_.x;
			var sacleVector = new Vector3(newScale, newScale, localScale_.z);
			// Scale Minimum.
			if (sacleVector.x < scaleMin.x) {
				sacleVector = scaleMin;
				scale = scaleMin.x / localScale_.x;
			}
			// Scale Maximum.
			if (sacleVector.x > scaleMax.x) {
				sacleVector = scaleMax;
				scale = scaleMax.x / localScale_.x;
			}
			
			var diff = localPosition - center;
			var newPosition = diff * scale + center;
			
			localScale = sacleVector;
			localPosition = newPosition;
		}
		
		List<Transform>	transforms_ = new List<Transform>();
		public void AddFollowTransform(Transform t)
		{
			transforms_.Add(t);
		}
		public void RemoveFollowTransform(Transform t)
		{
			transforms_.Remove(t);
		}
		
		
		public Vector3 currentPosition {
			// The setter moves both the transform and the scroll offset. The getter returns the
			// position last produced by updateCurrentPosition_ or initialize_, which differs from
			// the offset while an edge is stretched.
			set{ transform.localPosition = localPosition = value; }
			get{ return currentPosition_; }
		}
		
		public Vector3 currentScale {
			set{ transform.localScale = localScale = value; }
			get{ return localScale; }
		}
		
		public bool isScrolling { get{ return isScrolling_; } }
		public bool isMove { get { return isMove_; } }

		// Local position.
		Vector3 localPosition {
			// Example: with viewRect.xMin -100 and yMax 200, localPosition (0, 0) is an offset of
			// (100, -200).
			get { return new Vector3(viewRect.xMin + scrollAmount_.x, viewRect.yMax + scrollAmount_.y, scrollAmount_.z); }
			set { scrollAmount_ = new Vector3(value.x - viewRect.xMin, value.y - viewRect.yMax, value.z); }
		}

		// Local scale.
		Vector3 localScale {
			get { return localScale_; }
			set { localScale_ = value; }
		}

		void Awake()
		{
			localPosition	= positionInitialize;
			localScale		= scaleInitialize;
			currentPosition	= localPosition;
			firstGuard_		= true;
		}

		bool firstGuard_ = false;
		void Update()
		{
			// Awake raises firstGuard_, so a touch already down when the view appears is ignored,
			// with state resyncing through initialize_, until every finger lifts.
			if (SimTouch.touchCount == 0) firstGuard_ = false;

			if (touchable && !firstGuard_)
				updateTouch_();
			else
				initialize_();

			// Scroll.
			updateScroll_();
		}
		
		/// <summary>
		/// Adopts whatever the transform holds and clears all motion, so moves made from outside
		/// while touches are not processed are kept.
		/// </summary>
		public void initialize_()
		{
			localPosition		= transform.localPosition;
			localScale			= transform.localScale;
			currentPosition_	= transform.localPosition;
			isScrolling_		= false;
			isOutRange_ 		= false;
			isMove_ 			= false;
			velocity_			= velocityAverage_ = new Vector3(0f, 0f, 0f);
			velocityAverage_	= Vector3.zero;
			breakTime_			= 0f;
		}
		
		public void updateTouch_()
		{
			float dt = Time.deltaTime;
			
			if (SimTouch.isTouchBegin) {
				Vector2 point = SysSingletonBase<SysCameraClip>.instance.ScreenToGUIPos2(SimTouch.touchBeginPosition, SysCameraClip.Side.TopLeft);
				// A gesture that starts outside touchRect is treated as a release for its whole
				// length.
				isOutRange_ = !touchRect.Contains(point);
			}
			
			if (SimTouch.touchCount == 0 || isOutRange_) {
				/* Release .*/
				if (isMove_) {
					// On release, localPosition is then set to the displayed position, so a
					// stretched edge springs back from where it was drawn.
					isMove_ = false;
					// 慣性が有効な場合.
					if (velocityAverage_.sqrMagnitude >= 6f) {
						// A fling needs an averaged speed of at least the square root of 6 (about
						// 2.45 units per second). Components under 0.1 of the normalized direction
						// are zeroed, so near-straight flicks stay on one axis.
						var direction = velocityAverage_.normalized;
						if (Mathf.Abs(direction.x) < 0.1f) velocityAverage_.x = 0;
						if (Mathf.Abs(direction.y) < 0.1f) velocityAverage_.y = 0;
						
						breakTime_ = scrollBreakTime;
						isScrolling_ = true;
					}
					// 慣性が無効な場合.
					else {
						velocity_ = velocityAverage_ = Vector3.zero;
					}
					// Reset position.
					localPosition = currentPosition_;
				}
				
				if (SimTouch.touchCount == 0) isOutRange_ = false;
				
				/* Scroll decelerate.*/
				if (isScrolling_) {
					breakTime_ -= dt * Mathf.Pow(Mathf.Min((breakTime_ + scrollBreakSoftage) / scrollBreakTime, 1f), scrollBreakMomentum);
					if (breakTime_ <= 0f) {
						isScrolling_ = false;
						velocity_ = velocityAverage_ = Vector3.zero;
					}
					else {
						velocity_ = velocityAverage_ * (breakTime_ / scrollBreakTime);
					}
				}
			}
			else {
				isScrolling_ = false;
				// Calc velocity.
				velocity_ = SysSingletonBase<SysCameraClip>.instance.ScreenToGUIVec(SimTouch.touchDistance) / dt;
				// Decide to move.
				Vector3 dist = SysSingletonBase<SysCameraClip>.instance.ScreenToGUIVec(SimTouch.touchPosition - SimTouch.touchBeginPosition);
				// Dragging begins only after the touch moves 12 GUI units from where it started;
				// isMove_ then stays set until release.
				if (!isMove_ && dist.sqrMagnitude < 12*12) {
					velocity_ = Vector3.zero;
				}
				else {
					isMove_ = true;
				}
				
				/* Pinch .*/
				if (SimTouch.isPinchDetect && enablePinch) {
					var point = SysSingletonBase<SysCameraClip>.instance.ScreenToGUIPos2(SimTouch.touchPosition, SysCameraClip.Side.TopLeft);
					var center = new Vector3(point.x, point.y, 0);
					// This is the ratio of this frame's pinch length to the last frame's, so zoom
					// compounds frame by frame around the touch point.
					var scale = Mathf.Abs(SimTouch.pinchLength / SimTouch.prevPinchLength);
					ZoomScale(center, localScale.x * scale);
				}
			}
			
			scrollAmount_ += velocity_ * dt;
			updateCurrentPosition_(scrollAmount_, ref velocity_, dt);
			
			// A zero average is reseeded with the current velocity instead of being blended.
			if (velocityAverage_ == Vector3.zero) {
				velocityAverage_ = velocity_;
			}
			else {
				velocityAverage_ = (velocityAverage_ * (velocityAverageNum_ - 1) + velocity_) / velocityAverageNum_;
			}
			
		}
		
		/// <summary>
		/// Only x and y are copied; each transform keeps its own z.
		/// </summary>
		public void updateScroll_()
		{
			// Update transform.
			transform.localScale	= new Vector3(currentScale.x, currentScale.y, transform.localScale.z);
			transform.localPosition	= new Vector3(currentPosition.x, currentPosition.y, transform.localPosition.z);
			// Update follow transform.
			foreach (var t in transforms_) {
				t.localScale		= new Vector3(currentScale.x, currentScale.y, t.localScale.z);
				t.localPosition		= new Vector3(currentPosition.x, currentPosition.y, t.localPosition.z);
			}
		}
		
		public void updateCurrentPosition_(Vector3 scrollAmount, ref Vector3 velocity_, float deltaTime)
		{	
			// Each edge test compares a scaled scrollRect edge, shifted by localPosition, with the
			// matching viewRect edge. y grows upward, so the content's top must reach the view's
			// top and its bottom must reach the view's bottom.
			currentPosition_ = localPosition;
			
			// Position corrent Left.
			float l = scrollRect.x * localScale_.x + localPosition.x;
			float r = (scrollRect.x + scrollRect.width ) * localScale_.x + localPosition.x;
			float t = (scrollRect.y + scrollRect.height) * localScale_.y + localPosition.y;
			float b = scrollRect.y * localScale_.y + localPosition.y;
			if (l > viewRect.x) {
				// hit is the localPosition.x that lines the content's left edge up exactly with
				// the view's left edge.
				var hit = viewRect.x - scrollRect.x * localScale_.x;
				// A side without a spring snaps the offset to hit and stops velocity on that axis.
				if (!isSpringLeft) {
					scrollAmount_.x -= localPosition.x - hit;
					velocity_.x = 0f;
					currentPosition_ = localPosition;
				}
				// When not dragging, the offset eases toward hit by springStrength * dt of the
				// overshoot each frame, and velocity is damped by 0.2 * dt.
				if (!isMove_) {
					scrollAmount_.x -= (localPosition.x - hit) * springStrength * deltaTime;
					velocity_.x *= 1.0f-0.2f*deltaTime;
					currentPosition_ = localPosition;
				}
				else {
					// While dragging, the offset follows the finger, and only the displayed
					// position is held back by GetSpringBias of the overshoot.
					currentPosition_.x = hit + GetSpringBias(localPosition.x - hit);
				}
			}
			// A corner flag is true once its edge is within 1 unit of the view edge or past it.
			touchLeftCorner_ = (l - viewRect.x >= -1f);
			
			if (r < viewRect.x + viewRect.width) {
				var hit = viewRect.x + viewRect.width - (scrollRect.x + scrollRect.width ) * localScale_.x;
				if (!isSpringRight) {
					scrollAmount_.x -= localPosition.x - hit;
					velocity_.x = 0f;
					currentPosition_ = localPosition;
				}
				else if (!isMove_) {
					scrollAmount_.x -= (localPosition.x - hit) * springStrength * deltaTime;
					velocity_.x *= 1.0f-0.2f*deltaTime;
					currentPosition_ = localPosition;
				}
				else {
					currentPosition_.x = hit + GetSpringBias(localPosition.x - hit);
				}
			}
			touchRightCorner_ = (viewRect.x + viewRect.width - r >= -1f);
			
			// Position correct top.
			if (t < viewRect.y + viewRect.height) {
				var hit = viewRect.y + viewRect.height - (scrollRect.y + scrollRect.height) * localScale_.y;
				if (!isSpringTop) {
					scrollAmount_.y -= localPosition.y - hit;
					velocity_.y = 0f;
					currentPosition_ = localPosition;
				}
				if (!isMove_) {
					scrollAmount_.y -= (localPosition.y - hit) * springStrength * deltaTime;
					velocity_.y *= 1.0f-0.2f*deltaTime;
					currentPosition_ = localPosition;
				}
				else {
					currentPosition_.y = hit + GetSpringBias(localPosition.y - hit);
				}
			}
			touchTopCorner_ = (viewRect.y + viewRect.height - t >= -1f);
			
			// Position correct bottom.
			if (b > viewRect.y) {
				var hit = viewRect.y - scrollRect.y * localScale_.y;
				if (!isSpringBottom) {
					scrollAmount_.y -= localPosition.y - hit;
					velocity_.y = 0f;
					currentPosition_ = localPosition;
				}
				if (!isMove_) {
					scrollAmount_.y -= (localPosition.y - hit) * springStrength * deltaTime;
					velocity_.y *= 1.0f-0.2f*deltaTime;
					currentPosition_ = localPosition;
				}
				else {
					currentPosition_.y = hit + GetSpringBias(localPosition.y - hit);
				}
			}
			touchBottomCorner_ = (b - viewRect.y >= -1f);
		}
		
		public float GetSpringBias(float dist)
		{
			// r = (atan(|dist| / springMoveableRate) / 1.57)^2 rises from 0 toward 1, blending
			// springBiasBase * dist for small overshoots into about ±springMoveableRate for large
			// ones. Example with defaults: dist 120 gives r 0.25 and a result of 0.75 * 0.4 * 120
			// + 0.25 * 120 = 66.
			var r = Mathf.Atan(Mathf.Abs(dist) / springMoveableRate) / 1.57f;
			r *= r;
			return ((1 - r) * springBiasBase) * dist + (r * springMoveableRate * (dist < 0 ? -1f : 1f));
		}
		
		/// <summary>
		/// Hard-clamps the given position for the given scale with the same edge tests, changing no
		/// state. When both tests on an axis fire, as when the content is smaller than the view,
		/// the right and bottom results win because they run last.
		/// </summary>
		public void TrimPosition(ref Vector3 postion, Vector3 scale)
		{
			// Position corrent Left.
			float l = scrollRect.x * scale.x + postion.x;
			float r = (scrollRect.x + scrollRect.width ) * scale.x + postion.x;
			float t = (scrollRect.y + scrollRect.height) * scale.y + postion.y;
			float b = scrollRect.y * scale.y + postion.y;
			if (l > viewRect.x) {
				var hit = viewRect.x - scrollRect.x * scale.x;
				postion.x = hit;
			}
			if (r < viewRect.x + viewRect.width) {
				var hit = viewRect.x + viewRect.width - (scrollRect.x + scrollRect.width ) * scale.x;
				postion.x = hit;
			}
			// Position correft top.
			if (t < viewRect.y + viewRect.height) {
				var hit = viewRect.y + viewRect.height - (scrollRect.y + scrollRect.height) * scale.y;
				postion.y = hit;
			}
			// Position correct bottom.
			if (b > viewRect.y) {
				var hit = viewRect.y - scrollRect.y * scale.y;
				postion.y = hit;
			}
		}
	}
}
