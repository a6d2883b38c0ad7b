/*
 * Steers a rocket toward the midpoint of its L–R range and slows its descent by setting the
 * Raketa's direction flags on each Update call, after clearing them. Braking is latched: once
 * brzdeniX or brzdeniY becomes true it is never reset.
 */
using System;

namespace RaketaAuto
{
	public class Pilot
	{
		ProgUstredni.Raketa raketa;

		public Pilot(ProgUstredni.Raketa raketa, float max_speed)
		{
			this.raketa = raketa;
			// A non-positive max_speed keeps the defaults of 50 horizontally and 300 vertically.
			if (max_speed > 0.0f) maxVx = maxVy = max_speed;
		}

		bool brzdeniX = false;
		bool brzdeniY = false;
		float maxVx = 50.0f;
		float maxVy = 300.0f;

		void doleva() { raketa.Doleva = true; }
		void doprava() { raketa.Doprava = true; }
		void nahoru() { raketa.Nahoru = true; }
		float brzdeni(float x) { return 0.21f-0.003f*Math.Abs(x); }

		public void Update() 
		{
			raketa.Nahoru = false;
			raketa.Doprava = false;
			raketa.Doleva = false;

			// The threshold grows with Vy squared; for Vy = -10, brzdeni gives 0.18, so braking
			// starts below Y 18.
			if (raketa.Y < brzdeni(raketa.Vy)*raketa.Vy*raketa.Vy) {
				brzdeniY = true;
			}
			if (!brzdeniX)
			{
				if (raketa.L < raketa.X && raketa.X < raketa.R && Math.Abs(raketa.Vx) < 0.5)
					brzdeniX = true;
				float posunX = (raketa.L+raketa.R)/2-raketa.X;

				if (Math.Abs(raketa.Vx) < maxVx-1.0f)
					if (posunX > 0.0f) doprava(); else doleva();

				// For Vx = 5 horizontal braking latches once the midpoint is nearer than 3.2.
				if (posunX > 0.0f && posunX < 0.128 * raketa.Vx * raketa.Vx) brzdeniX = true;
				if (posunX < 0.0f && -posunX < 0.128 * raketa.Vx * raketa.Vx) brzdeniX = true;
			}

			if (Math.Abs(raketa.Vy)+1.0f > maxVy) nahoru();
			if (brzdeniY)
			{
				if (raketa.Vy < -4.0f) nahoru();
			}
			if (brzdeniX)
			{
				//dokorekce v dusledku slabého zrychleni
				if (Math.Abs(raketa.Vx) > 0.5)
				{
					if (raketa.Vx > 0) doleva(); else doprava();
				}
			}
		}
	}
}
