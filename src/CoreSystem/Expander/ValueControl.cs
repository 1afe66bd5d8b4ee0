/*
 * A Unity UI component that holds two numeric values, each with a min and max, plus text
 * templates, number format strings, masks and optional image targets. Each value setter,
 * Set/Set2/Check overload and reset sends its change into the virtual drawValue, which is empty
 * here, so a subclass decides how the fields reach the screen. Values can animate in two ways.
 * DOTween tweens push value1/value2 through their property setters. A coroutine count-up stores
 * the final value at once and leaves a shrinking remainder in aniCount for drawValue to read. The
 * formatting helpers floor their numbers and return an empty string on a bad template. The image
 * helpers load a sprite only when the requested name pair differs from the stored one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

namespace CoreSystem.Expander
{
	public class ValueControl : MonoBehaviour
	{
		public bool plusOne = false;

		[SerializeField]
		protected TextMeshProUGUI m_TextTarget = null ;
		[SerializeField]
		protected TextMeshProUGUI m_TextTarget2 = null ;
		[SerializeField]
		protected bool m_zeroNone = false;
		[SerializeField]
		protected double m_value1=0 ;
		[SerializeField]
		protected double m_max1 =0;
		[SerializeField]
		protected double m_min1 =0;
		[SerializeField]
		protected double m_value2=0 ;
		[SerializeField]
		protected double m_max2 =0;
		[SerializeField]
		protected double m_min2 =0;
		[SerializeField]
		protected string m_text = null;
		[SerializeField]
		protected string m_textover = null;
		[SerializeField]
		protected TextMeshProUGUI m_label = null;
		[SerializeField]
		protected string m_mode = null;
		[SerializeField]
		protected string m_fix = "{0}";
		[SerializeField]
		protected string m_mode2 = "#;#;0";
		[SerializeField]
		protected string m_fix2 = "{0}";

		[SerializeField]
		protected string m_value1mask = "";
		[SerializeField]
		protected string m_value2mask = "";
		[SerializeField]
		protected string m_max1mask = "";
		[SerializeField]
		protected string m_max2mask = "";
		[SerializeField]
		protected string m_min1mask = "";
		[SerializeField]
		protected string m_min2mask = "";
		/// <summary>
		/// Last sprite name pair applied. These are not serialized, and TestImage compares against
		/// them so an unchanged name pair skips reloading.
		/// </summary>
		protected string	m_Image1	= null ;
		protected string	m_Image2	= null ;
		[SerializeField]
		protected Image m_targetImage = null;
		[SerializeField]
		protected Image m_targetImage2 = null;
		[SerializeField]
		protected bool  m_toOverride = false;

		/// <summary>
		/// Duration in seconds of the count-up coroutine; SetAnimeted overwrites it on each call.
		/// </summary>
		protected float times = 0.5f;
	
		public TextMeshProUGUI TextTarget {
			get { return m_TextTarget; }
			set { m_TextTarget = value; }
		}
		public TextMeshProUGUI TextTarget2 {
			get { return m_TextTarget2; }
			set { m_TextTarget2 = value; }
		}
		public bool zeroNone {
			get {
				return m_zeroNone;
			}
			set {
				m_zeroNone = value;
				drawValue();
			}
		}
		/// <summary>
		/// Every assignment redraws, even with an unchanged value; the DOTween setters below go
		/// through here, so each tween step redraws.
		/// </summary>
		public double value1 {
			get { return m_value1; }
			set {
				m_value1 = value;
				drawValue();
			}
		}

		public double max1 {
			get { return m_max1; }
			set {
				m_max1 = value;
				drawValue();
			}
		}
		public double min1 {
			get { return m_min1; }
			set {
				m_min1 = value;
				drawValue();
			}
		}
		public double value2 {
			get { return m_value2; }
			set {
				m_value2 = value;
				drawValue();
			}
		}

		public double max2 {
			get { return m_max2; }
			set {
				m_max2 = value;
				drawValue();
			}
		}
		public double min2 {
			get { return m_min2; }
			set {
				m_min2 = value;
				drawValue();
			}
		}
		public string text {
			get { return m_text; }
			set {
				m_text = value;
				drawValue();
			}
		}
		public string textover {
			get { return m_textover; }
			set
			{
				m_textover = value;
				drawValue();
			}
		}

		/// <summary>
		/// With no label component assigned, the setter drops the value and does not redraw.
		/// </summary>
		public string label {
			get
			{
				if (m_label != null)
					return m_label.text;
				else
					return "";
			}
			set
			{
				if(m_label != null) {
					m_label.text = value;
					drawValue();
				}
			}
		}
		/// <summary>
		/// Writes straight to the second text component and does not call drawValue.
		/// </summary>
		public string text2 {
			get {
				if(m_TextTarget2 != null)
					return m_TextTarget2.text;
				else 
					return "";
			}
			set {
				if(m_TextTarget2 != null)
					m_TextTarget2.text = value ;
			}
		}
		/// <summary>
		/// Reads and writes m_TextTarget with no null check, so a text target must be assigned
		/// before this is used; color2 instead falls back to Color.clear.
		/// </summary>
		[SerializeField]
		public Color color {
			get { return m_TextTarget.color; }
			set { m_TextTarget.color = value; }
		}
		[SerializeField]
		public Color color2 {
			get {
				if(m_TextTarget2 != null)
					return m_TextTarget2.color;
				else 
					return Color.clear;
			}
			set {
				if(m_TextTarget2 != null)
					m_TextTarget2.color = value ;
			}
		}

		/// <summary>
		/// The format and mask setters only store the value; the new string takes effect on the
		/// next drawValue triggered by some other change.
		/// </summary>
		public string mode {
			get {
				return m_mode;
			}
			set {
				m_mode = value;
			}
		}
		public string fix {
			get
			{
				return m_fix;
			}
			set
			{
				m_fix = value;
			}
		}
		public string mode2 {
			get {
				return m_mode2;
			}
			set {
				m_mode2 = value ;
			}
		}
		public string fix2 {
			get
			{
				return m_fix2;
			}
			set
			{
				m_fix2 = value;
			}
		}

		public string value1mask {
			get { return m_value1mask; }
			set {
				m_value1mask = value;
			}
		}

		public string value2mask {
			get { return m_value2mask; }
			set {
				m_value2mask = value;
			}
		}

		public string max1mask {
			get { return m_max1mask; }
			set {
				m_max1mask = value;
			}
		}

		public string max2mask {
			get { return m_max2mask; }
			set {
				m_max2mask = value;
			}
		}
		public string min1mask {
			get { return m_min1mask; }
			set {
				m_min1mask = value;
			}
		}

		public string min2mask {
			get { return m_min2mask; }
			set {
				m_min2mask = value;
			}
		}

		public Image targetImage {
			get { return m_targetImage; }
		}
		public Image targetImage2 {
			get { return m_targetImage2; }
		}

		/**
		 * 描画
		 **/
		public virtual void drawValue()
		{
		}

		///	<summary>
		///	setValue1 static version.
		/// </summary>
		public static void SetValue1( ValueControl vc, double v )
		{
			// The null check lets callers pass an unassigned control; in that case nothing
			// happens.
			if(vc!=null){
				vc.value1 = v ;
			}
		}
		///	<summary>
		///	setValue2 static version.
		/// </summary>
		public static void SetValue2( ValueControl vc, double v )
		{
			if(vc!=null){
				vc.value2 = v ;
			}
		}
		///	<summary>
		///	text setter, static version.
		/// </summary>
		public static void SetText( ValueControl vc, string v )
		{
			if(vc!=null){
				vc.text = v ;
			}
		}

		/// <summary>
		/// Stores the image names without loading a sprite. Because TestImage compares against
		/// these fields, a later SetImage with the same names sees no change and loads nothing.
		/// </summary>
		public void SetTextImaage(string v1, string v2)
		{
			SetTextImaage(v1, v2, "");
		}
		public void SetTextImaage(string v1, string v2, string v3)
		{
			m_text = v1;
			m_Image1 = v2;
			m_Image2 = v3;
			drawValue();
		}

		public void Set(string v1)
		{
			m_text = v1;
			drawValue();
		}
		public void Set(double v1)
		{
			m_value1 = v1;
			drawValue();
		}
		public void Set(int v1)
		{
			Set((double)v1);
		}
		public void Set(float v1)
		{
			Set((double)v1);
		}
		/// <summary>
		/// Assigns max before value and redraws once, so drawValue never sees the new value with
		/// the old max.
		/// </summary>
		public void Set(double v1, double m1)
		{
			m_max1 = m1;
			m_value1 = v1;
			drawValue();
		}
		public void Set(int v1, int m1)
		{
			Set((double)v1, (double)m1);
		}
		public void Set(float v1, float m1)
		{
			Set((double)v1, (double)m1);
		}
		/// <summary>
		/// Sets both values with a single redraw, instead of the two redraws that assigning value1
		/// and value2 separately would cause.
		/// </summary>
		public void Set2(double v1, double v2)
		{
			m_value1 = v1;
			m_value2 = v2;
			drawValue();
		}
		public void Set2(int v1, int v2)
		{
			Set2((double)v1, (double)v2);
		}
		public void Set2(float v1, float v2)
		{
			Set2((double)v1, (double)v2);
		}
		public void Set2(double v1, double m1, double v2, double m2)
		{
			m_max1 = m1;
			m_value1 = v1;
			m_max2 = m2;
			m_value2 = v2;
			drawValue();
		}
		public void Set2(int v1, int m1, int v2, int m2)
		{
			Set2((double)v1, (double)m1, (double)v2, (double)m2);
		}
		public void Set2(float v1, float m1, float v2, float m2)
		{
			Set2((double)v1, (double)m1, (double)v2, (double)m2);
		}
		/// <summary>
		/// SetMin and SetMax affect only value1; value2 has no counterpart.
		/// </summary>
		public void SetMin()
		{
			m_value1 = m_min1;
			drawValue();
		}
		public void SetMax()
		{
			m_value1 = m_max1;
			drawValue();
		}
		public void SetActive(bool fl)
		{
			gameObject.SetActive(fl);
		}

		/// <summary>
		/// Redraws and returns true only when the value differs, using an exact double comparison.
		/// For example, Check(5) with value1 already 5.0 returns false and skips the redraw.
		/// </summary>
		public bool Check(double v1)
		{
			if(m_value1 != v1){
				m_value1 = v1;
				drawValue();
				return true;
			}
			return false;
		}
		public bool Check(int v1)
		{
			return Check((double)v1);
		}
		public bool Check(float v1)
		{
			return Check((double)v1);
		}
		public bool Check2(double v1)
		{
			if(m_value2 != v1){
				m_value2 = v1;
				drawValue();
				return true;
			}
			return false;
		}
		public bool Check2(int v1)
		{
			return Check2((double)v1);
		}
		public bool Check2(float v1)
		{
			return Check2((double)v1);
		}
		/// <summary>
		/// A change in either the value or the max counts, and both are then written before a
		/// single redraw.
		/// </summary>
		public bool Check(double v1, double m1)
		{
			if(m_value1 != v1 || m_max1 != m1){
				m_max1 = m1;
				m_value1 = v1;
				drawValue();
				return true;
			}
			return false;
		}
		public bool Check(int v1, int m1)
		{
			return Check((double)v1,(double)m1);
		}
		public bool Check(float v1, float m1)
		{
			return Check((double)v1,(double)m1);
		}



		public static bool CheckText(Text txt, string str)
		{
			return CheckText(txt, true, str);
		}

		/// <summary>
		/// Works on a legacy UI Text. When its text differs from str, it writes str if b is true or
		/// an empty string if false, then returns true. The comparison is always against str, so
		/// with b false and txt "" and str "A", every call clears again and returns true.
		/// </summary>
		public static bool CheckText(Text txt, bool b, string str)
		{
			if(txt.text!=str){
				if(b) txt.text = str ;
				else txt.text = "" ;
				return true;
			}
			return false;
		}


		/// <summary>
		/// Linear tween from the current value1 to end over t seconds; each step assigns through
		/// the value1 property and so redraws.
		/// </summary>
		public void StartValue1(double end, float t) {
			DoValue1 = DOTween.To(() => value1, x => value1 = x, end, t)
				.SetEase(Ease.Linear);
		}
		/// <summary>
		/// Tweens toward max1 as it reads at the moment of this call.
		/// </summary>
		public void StartValue1(float t) {
			DoValue1 = DOTween.To(() => value1, x => value1 = x, max1, t)
				.SetEase(Ease.Linear);
		}
		/// <summary>
		/// Asks DOTween to complete the stored tween without callbacks, then forgets it, so a
		/// second Stop does nothing.
		/// </summary>
		public void StopValue1()
		{
			if( DoValue1 != null ) {
				DOTween.Complete(DoValue1, false);
				DoValue1 = null ;
			}
		}
		public void StartValue2(double end, float t) {
			DoValue2 = DOTween.To(() => value2, x => value2 = x, end, t)
				.SetEase(Ease.Linear);
		}
		public void StartValue2(float t) {
			DoValue2 = DOTween.To(() => value2, x => value2 = x, max2, t)
				.SetEase(Ease.Linear);
		}
		public void StopValue2()
		{
			if( DoValue2 != null ) {
				DOTween.Complete(DoValue2, false);
				DoValue2 = null ;
			}
		}

		/// <summary>
		/// maxCount is the total change of the current count-up (new minus old value), and aniCount
		/// is the part of it still to be shown.
		/// </summary>
		protected double	aniCount = 0;
		protected double	maxCount = 0;
		private Tweener	DoValue1 = null ;
		private Tweener	DoValue2 = null ;

		/// <summary>
		/// Kept so StopAnimeted can stop the running count-up.
		/// </summary>
		protected IEnumerator		countupCoroutine = null ;

		/// <summary>
		/// In the editor, fills an empty text target from this object's TextMeshProUGUI, or else
		/// from a child named "Value", then redraws so inspector edits show at once.
		/// </summary>
		protected virtual void OnValidate()
		{
			if(m_TextTarget == null) {
				TextMeshProUGUI _target = GetComponent<TextMeshProUGUI>();
				if (_target != null) {
					m_TextTarget = _target;
				}
				else {
					Transform _child = transform.Find("Value");
					if (_child != null) {
						_target = _child.GetComponent<TextMeshProUGUI>();
						if (_target != null) {
							m_TextTarget = _target;
						}
					}
				}
			}

			drawValue();
		}

		/// <summary>
		/// Unity calls this when the component is added or reset. Both ranges become 0..999999, and
		/// m_text is seeded from the existing text only when it is empty, so a template already set
		/// is kept.
		/// </summary>
		protected virtual void Reset()
		{
			m_value1 = 0 ;
			m_max1 = 999999 ;
			m_min1 = 0;

			m_value2 = 0 ;
			m_max2 = 999999 ;
			m_min2 = 0;

			m_TextTarget = GetComponent<TextMeshProUGUI>();
			if(m_TextTarget != null
					&& !string.IsNullOrEmpty(m_TextTarget.text)
					&& string.IsNullOrEmpty(m_text)) {
				m_text = m_TextTarget.text ;
			}
		}
		/// <summary>
		/// value1 is set to the target at once and the coroutine only shrinks the offset. Example:
		/// value1 10, num 25, tm 0.5 gives maxCount 15, and aniCount falls from 15 to 0 over half a
		/// second. An equal target returns early after StopAnimeted has already redrawn.
		/// </summary>
		public void SetAnimeted(double num, float tm)
		{
			StopAnimeted();
			if(m_value1 == num) return ;
			times = tm;
			maxCount = num-m_value1 ;

			aniCount = 0 ;
			m_value1 = num ;

			countupCoroutine = execTransScene();
			StartCoroutine(countupCoroutine);
		}

		/// <summary>
		/// Acts only once a count-up has been started. countupCoroutine is not cleared, so later
		/// calls still zero the offsets and redraw.
		/// </summary>
		public void StopAnimeted()
		{
			if(countupCoroutine != null) {
				StopCoroutine(countupCoroutine);
				aniCount = 0 ;
				maxCount=0;
				drawValue();
			}
		}

		/// <summary>
		/// The first yield skips a frame. Each frame af = elapsed / times, capped at 1, and
		/// aniCount = maxCount * (1 - af). For example, maxCount 15, times 0.5 and elapsed 0.25
		/// give 7.5. The cap makes the last in-loop draw show zero.
		/// </summary>
		protected IEnumerator execTransScene() {
			float time = 0f;
			yield return 0;
			for (; time <= times; ) {
				time += Time.deltaTime;
				float af = time / times;
				if (af > 1.0f) {
					af = 1.0f;
				}
				aniCount = maxCount * (1 - af);
				drawValue();
				yield return 0;
			}

			aniCount = 0 ;
			maxCount=0;
			drawValue();
		}

		/// <summary>
		/// Zeroes only the values; min and max stay.
		/// </summary>
		public void ValueReset()
		{
			m_value1 = 0 ;
			m_value2 = 0 ;
			drawValue();
		}
		/// <summary>
		/// Also zeroes both maxima; the minima are left unchanged.
		/// </summary>
		public void ValueResetMax()
		{
			m_value1 = 0 ;
			m_value2 = 0 ;
			m_max1 = 0 ;
			m_max2 = 0 ;
			drawValue();
		}

		/// <summary>
		/// Floors rather than truncates, so -2.5 gives -3.
		/// </summary>
		public int GetInt(double v)
		{
			return (int)Math.Floor(v);
		}

		/// <summary>
		/// Max is applied before min, so when min &gt; max the result is min. For example, v 7 with
		/// min 10 and max 5 becomes 5, then 10.
		/// </summary>
		public double GetClamp(double v, double min, double max)
		{
			if(max<v) v=max;
			if(min>v) v=min;
			return v ;
		}

		/// <summary>
		/// With b set, the plain {0} to {3} placeholders are stripped so only literal text remains.
		/// A placeholder with a format such as {0:N0} does not match and is still filled in.
		/// </summary>
		public string GetString(string fix, double v1, double v2, double v3, double v4, bool b)
		{
			if(String.IsNullOrEmpty(fix)) return "";

			if(b){
				fix = fix.Replace("{0}","");
				fix = fix.Replace("{1}","");
				fix = fix.Replace("{2}","");
				fix = fix.Replace("{3}","");
			}

			return GetString(fix, v1, v2, v3, v4);
		}

		/// <summary>
		/// Each value is floored and passed as a double. A template referencing an index beyond the
		/// four arguments, such as "{4}", throws FormatException, and the catch leaves ret as "".
		/// </summary>
		public string GetString(string fix, double v1, double v2, double v3, double v4)
		{
			string ret = "";
			if(String.IsNullOrEmpty(fix)) return "";

			try {
				if((fix != null) && (fix.Length > 0)) {
					ret = string.Format(fix,Math.Floor(v1),Math.Floor(v2),Math.Floor(v3),Math.Floor(v4));
				}
				else {
					ret = fix;
				}
			}
			catch(FormatException) {}

			return ret;
		}
		/// <summary>
		/// Formats only when fix contains "{0" or "{1"; otherwise fix is returned unchanged. A
		/// non-empty t1/t2 replaces its number. Otherwise the floored value is formatted with pp,
		/// e.g. pp "#,0" turns 1234.7 into "1,234".
		/// </summary>
		public string GetStringP(string fix, double v1, double v2, string pp, string t1, string t2)
		{
			string ret = "";
			if(String.IsNullOrEmpty(fix)) return "";

			try {
				if(fix.IndexOf("{0")!=-1 || fix.IndexOf("{1")!=-1){
					string n1 = t1!="" ? t1 : Math.Floor(v1).ToString(pp);
					string n2 = t2!="" ? t2 : Math.Floor(v2).ToString(pp);

					ret = string.Format(fix,n1,n2);
				}else{
					ret = fix ;
				}
			}
			catch(FormatException) {}

			return ret;
		}
		public string GetStringP(string fix, double v1, double v2, double v3, double v4, string pp, string t1, string t2, string t3, string t4)
		{
			string ret = "";
			if(String.IsNullOrEmpty(fix)) return "";

			try {
				// Any of the four placeholder prefixes triggers formatting; n1 to n4 follow the
				// same override-or-number rule as the two-value version.
				if(fix.IndexOf("{0")!=-1 || fix.IndexOf("{1")!=-1 || fix.IndexOf("{2")!=-1 || fix.IndexOf("{3")!=-1){
					string n1 = t1!="" ? t1 : Math.Floor(v1).ToString(pp);
					string n2 = t2!="" ? t2 : Math.Floor(v2).ToString(pp);
					string n3 = t3!="" ? t3 : Math.Floor(v3).ToString(pp);
					string n4 = t4!="" ? t4 : Math.Floor(v4).ToString(pp);

					ret = string.Format(fix,n1,n2,n3,n4);
				}else{
					ret = fix ;
				}
			}
			catch(FormatException) {}
			return ret;
		}

		/**
		** {0}-{9}
		*/
		public string GetStringP(string fix, double v1, double v2, double v3, double v4, double v5, double v6, double v7, double v8, double v9, double v10, string pp, string t1, string t2, string t3, string t4)
		{
			string ret = "";
			if(String.IsNullOrEmpty(fix)) return "";

			try {
				// Text overrides exist only for the first four slots; slots {4} to {9} always show
				// the floored number formatted with pp.
				if( fix.IndexOf("{0")!=-1 || fix.IndexOf("{1")!=-1 || fix.IndexOf("{2")!=-1 || fix.IndexOf("{3")!=-1
				 || fix.IndexOf("{4")!=-1 || fix.IndexOf("{5")!=-1 || fix.IndexOf("{6")!=-1 || fix.IndexOf("{7")!=-1
				 || fix.IndexOf("{8")!=-1 || fix.IndexOf("{9")!=-1){
					string n1 = t1!="" ? t1 : Math.Floor(v1).ToString(pp);
					string n2 = t2!="" ? t2 : Math.Floor(v2).ToString(pp);
					string n3 = t3!="" ? t3 : Math.Floor(v3).ToString(pp);
					string n4 = t4!="" ? t4 : Math.Floor(v4).ToString(pp);

					string	n5 = Math.Floor(v5).ToString(pp);
					string	n6 = Math.Floor(v6).ToString(pp);
					string	n7 = Math.Floor(v7).ToString(pp);
					string	n8 = Math.Floor(v8).ToString(pp);
					string	n9 = Math.Floor(v9).ToString(pp);
					string	n10 = Math.Floor(v10).ToString(pp);

					ret = string.Format(fix,n1,n2,n3,n4,
											n5,n6,n7,n8,n9,n10);
				}else{
					ret = fix ;
				}
			}
			catch(FormatException) {}

			return ret;
		}
		/*
		 * 変化したらtrueを返す。
		 * */
		public bool TestImage(string v1, string v2)
		{
			// An empty v1 returns false and stores nothing. With v2 empty only v1 is compared, yet
			// a change stores v2 too. For example, stored ("a","b") and a call with ("a","") gives
			// false and keeps "b".
			bool	b = false ;
			if(!String.IsNullOrEmpty(v1)) {
				if (!string.IsNullOrEmpty(v2)) {
					b = ( m_Image1 != v1 || m_Image2 != v2 );
				} else {
					b = ( m_Image1 != v1 );
				}
				if(b){
					m_Image1   = v1 ;
					m_Image2   = v2 ;
				}
			}
			return b ;
		}

		/// <summary>
		/// Delegates with an empty second name, which loads the sprite by the first name alone.
		/// </summary>
		public void SetImage(string v1)
		{
			if(m_targetImage!=null){
				SetImage(v1, "");
			}
		}
		public void SetImage(string v1, string v2)
		{
			if(m_targetImage!=null){
				if(TestImage(v1, v2)) {
					m_Image1   = v1 ;
					m_Image2   = v2 ;
					Sprite	spr = null ;
					// With a second name, the lookup key is the two names joined by ":"; otherwise
					// it is the first name alone.
					if (!string.IsNullOrEmpty(m_Image2)) {
						spr = AssetLoad.Load<Sprite>(m_Image1 + ":" + m_Image2);
					} else {
						spr = AssetLoad.Load<Sprite>(m_Image1);
					}

					// m_toOverride chooses between overrideSprite, which leaves the base sprite
					// assigned, and replacing sprite itself.
					if(m_toOverride){
						m_targetImage.overrideSprite = spr;
					}else{
						m_targetImage.sprite = spr;
					}
				}
			}
		}
		/// <summary>
		/// Clearing the stored names makes the next SetImage with any non-empty name count as a
		/// change and reload.
		/// </summary>
		public void ResetImage()
		{
			if(m_targetImage == null) return ;

			m_Image1 = "";
			m_Image2 = "";
			if(m_toOverride){
				m_targetImage.overrideSprite = null;
			}else{
				m_targetImage.sprite = null;
			}
		}
		public void enableImage(bool b)
		{
			if(m_targetImage!=null){
				m_targetImage.enabled = b ;
			}
		}
		public void enableImage2(bool b)
		{
			if(m_targetImage2!=null){
				m_targetImage2.enabled = b ;
			}
		}
		/// <summary>
		/// Acts only when both images are assigned, and then shows exactly one of them: b true
		/// shows the second, false shows the first.
		/// </summary>
		public void SetImageShift(bool b)
		{
			if(m_targetImage!=null && m_targetImage2!=null){
				m_targetImage.enabled = !b ;
				m_targetImage2.enabled = b ;
			}
		}
	}
}
