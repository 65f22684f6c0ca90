/*
 * Holds device setting items stored in a fixed-size byte block and converts them to and from that
 * block. Each EngineItem decodes one scaled numeric field, and optionally a separate default
 * field, keeps Value and DefaultValue inside the item's Min–Max range, and writes them back.
 * EngineItems owns a map of items keyed by Id and runs load, validation, adjustment and generation
 * over all of them. For flexible items the default comes from K5FlexibleDefaultValueConfiguration,
 * which reads an XML resource of pattern elements, picks the pattern whose paper attributes equal
 * the requested condition and caches that item-to-value table per condition. Items follow media
 * and print control change events to update visibility and flexible defaults, and the C3/P3
 * subclass links items so one item's Value enables or disables others.
 */
using Com.Ralvirix.Obdavia.Model.Common;
using Com.Ralvirix.Obdavia.Model.Enums;
using Com.Ralvirix.Obdavia.Model.Media;
using Com.Ralvirix.Obdavia.Model.ModelInfo;
using Com.Ralvirix.Obdavia.Model.Setting;
using Com.Ralvirix.Obdavia.Utility;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;

 namespace Com.Ralvirix.Obdavia.Model.Engine {


	/// <summary>
	/// Looks up per-item default values for a paper condition from an XML resource, building each
	/// condition's table on first request and keeping it in _map for later calls.
	/// </summary>
	public class K5FlexibleDefaultValueConfiguration : IFlexibleDefaultValueConfiguration
	{

		/// <summary>
		/// Ï†å„Çø„Ç∞Âêç
		/// </summary>
		private const string PatternElementName = "pattern";

		/// <summary>
		/// itemË¶ÅÁ¥†Âêç
		/// </summary>
		private const string ItemElementName = "item";

		/// <summary>
		/// „É™„ÇΩ„Éº„Çπ„Éû„Éç„Éº„Ç∏„É£
		/// </summary>
		private IK5FlexibleDefautValueConfigurationResourceManager _resourceManager;

		/// <summary>
		/// „Éá„Éï„Ç©„É´„ÉàÂÄ§„ÅÆ‰øùÊåÅÁî®„Éû„ÉÉ„Éó
		/// </summary>
		private Dictionary<K5DefaultValueCondition, DefaultValueMap> _map = new Dictionary<K5DefaultValueCondition, DefaultValueMap>();

		/// <summary>
		/// „Éá„Éï„Ç©„É´„ÉàÂÄ§„ÅÆ‰øùÊåÅÁî®„Éû„ÉÉ„Éó
		/// </summary>
		private class DefaultValueMap
		{
			/// <summary>
			/// ÊßãÈÄ†
			/// </summary>
			/// <param name="condition">Êù°‰ª∂</param>
			public DefaultValueMap(K5DefaultValueCondition condition)
			{
				Condition = condition;
			}

			/// <summary>
			/// Êù°‰ª∂
			/// </summary>
			public K5DefaultValueCondition Condition { get; private set; }

			/// <summary>
			/// „Éá„Éï„Ç©„É´„ÉàÂÄ§„ÅÆ‰øùÊåÅÁî®„Éû„ÉÉ„Éó
			/// </summary>
			private Dictionary<int, FlexibleDefaultValue> _defaultValueMap = new Dictionary<int, FlexibleDefaultValue>();

			/// <summary>
			/// ÂÄãÂà•„ÅÆ„Éá„Éï„Ç©„É´„ÉàÂÄ§„ÅÆÁôªÈå≤
			/// </summary>
			/// <param name="itemId">item Id</param>
			/// <param name="value">„Éá„Éï„Ç©„É´„ÉàÂÄ§</param>
			public void AddDefaultValue(int itemId, double value)
			{
				// A later entry with the same itemId replaces an earlier one; the value object
				// comes from the shared FlexibleDefaultValueFactory cache, so equal (itemId,
				// value) pairs share one instance.
				_defaultValueMap[itemId] =  FlexibleDefaultValueFactory.GetInstance().Get(itemId, value);
			}

			/// <summary>
			/// ÂÄãÂà•„ÅÆ„Éá„Éï„Ç©„É´„ÉàÂÄ§„ÅÆÂèñÂæó
			/// </summary>
			/// <param name="itemId">item Id</param>
			/// <returns>„Éá„Éï„Ç©„É´„ÉàÂÄ§</returns>
			public double GetDefaultValue(int itemId)
			{
				// An itemId missing from the pattern makes the dictionary indexer throw
				// KeyNotFoundException, the same exception type callers already catch for an
				// unknown condition.
				return _defaultValueMap[itemId].Value;
			}

		}

		/// <summary>
		/// „Ç≥„É≥„Çπ„Éà„É©„ÇØ„Çø
		/// </summary>
		/// <param name="resourceManager"></param>
		public K5FlexibleDefaultValueConfiguration(IK5FlexibleDefautValueConfigurationResourceManager resourceManager)
		{
			_resourceManager = resourceManager;
		}

		/// <summary>
		/// ÂÄãÂà•„ÅÆ„Éá„Éï„Ç©„É´„ÉàÂÄ§„ÅÆÂèñÂæó
		/// </summary>
		/// <param name="itemId">item Id</param>
		/// <returns>„Éá„Éï„Ç©„É´„ÉàÂÄ§</returns>
		public double GetDefaultValue(int itemId, IDefaultValueCondition condition)
		{
			// Only K5DefaultValueCondition is accepted because the XML attributes map onto its
			// fields; any other implementation, or null, is rejected with ArgumentException.
			K5DefaultValueCondition c = condition as K5DefaultValueCondition;
			if (c == null)
			{
				throw new ArgumentException("the type of condition is not supported");
			}
			// The condition is a dictionary key, so lookups rely on its Equals and GetHashCode; a
			// table is built once per distinct condition, while a condition with no matching
			// pattern is never stored and makes every later call re-read the resource and throw
			// again.
			if (!_map.ContainsKey(c))
			{
				_map[c] = getDefaultValueMapFromStream(c);
			}
			return _map[c].GetDefaultValue(itemId);
		}

		/// <summary>
		/// XML„Éá„Éº„Çø„ÇíÂÖÉ„Å´Êù°‰ª∂„Å´ÂØæÂøú„Åô„ÇãDefaultValueMap„ÅÆ‰ΩúÊàê
		/// </summary>
		/// <param name="condition">Êù°‰ª∂</param>
		/// <returns>Áîü„Éá„Éº„Çø:DefaultValueMap</returns>
		private DefaultValueMap getDefaultValueMapFromStream(K5DefaultValueCondition condition)
		{
			// A fresh stream is requested from the resource manager on each cache miss and is
			// disposed together with the reader, so the resource must be readable repeatedly.
			using (XmlReader reader = XmlReader.Create(_resourceManager.GetResourceStream()))
			{
				reader.ReadToFollowing(PatternElementName);
				// A do-while is used because ReadToFollowing has already placed the reader on the
				// first pattern; ReadToNextSibling then moves across patterns at the same depth
				// until none remain.
				do
				{
					K5DefaultValueCondition con = createCondition(reader);
					if (con.Equals(condition))
					{
						// The first pattern whose attributes equal the requested condition wins;
						// later patterns with the same attributes are never read.
						return createDefaultValueMap(reader, con);
					}
				} while (reader.ReadToNextSibling(PatternElementName));

			}
			// Reached when no pattern matches; EngineItem catches this exception type and falls
			// back to a computed default.
			throw new KeyNotFoundException(string.Format("condition not found {0}", condition));
		}

		/// <summary>
		/// Ë™≠„ÅøËæº„Åø‰∏≠ÊÉÖÂ†±„Åã„ÇâDefaultValueMap„ÅÆ‰ΩúÊàê
		/// </summary>
		/// <param name="reader">ÊÉÖÂ†±</param>
		/// <param name="con">Êù°‰ª∂</param>
		/// <returns>DefaultValueMap</returns>
		private static DefaultValueMap createDefaultValueMap(XmlReader reader, K5DefaultValueCondition con)
		{
			DefaultValueMap ret = new DefaultValueMap(con);
			// With no item element after the pattern the map is returned empty, and every later
			// GetDefaultValue on it throws KeyNotFoundException.
			if(!reader.ReadToFollowing(ItemElementName))
			{
				return ret;
			}
			do
			{
				// The id attribute must be present and numeric, since int.Parse throws on null or
				// non-numeric text.
				int id = int.Parse(reader.GetAttribute("id"));
				// ReadElementContentAsDouble reads the element text and leaves the reader after
				// its end tag; IsStartElement then skips whitespace and ends the loop at the first
				// node that is not an item start tag, such as the closing tag of the pattern.
				double defaultValue = reader.ReadElementContentAsDouble();
				ret.AddDefaultValue(id, defaultValue);
			}
			while (reader.IsStartElement(ItemElementName));
			return ret;
		}

		/// <summary>
		/// Ë™≠„ÅøËæº„Åø‰∏≠ÊÉÖÂ†±„Åã„ÇâDefaultValueMap„ÅÆÊù°‰ª∂„ÅÆ‰ΩúÊàê
		/// </summary>
		/// <param name="pat">ÊÉÖÂ†±</param>
		/// <returns>DefaultValueMap„ÅÆÊù°‰ª∂</returns>
		private K5DefaultValueCondition createCondition(XmlReader pat)
		{
			// Each attribute holds the numeric code of an enum, and a missing attribute reaches
			// int.Parse as null and throws. The condition is built through the same factory that
			// CreateCondition(Control) uses, and the result is compared with the requested one
			// through Equals.
			PaperTypeCode type = toEnum<PaperTypeCode>(pat.GetAttribute("type"));
			PaperCoatedCode coated = toEnum<PaperCoatedCode>(pat.GetAttribute("coated"));
			PaperColorType color = toEnum<PaperColorType>(pat.GetAttribute("color"));
			bool prepunched = toBool(pat.GetAttribute("prepunched"));
			bool textured = toBool(pat.GetAttribute("textured"));
			PaperWeightCode weight = toEnum<PaperWeightCode>(pat.GetAttribute("weight"));
			return DefaultValueConditionFactory.GetInstance().Get(type, coated, color, prepunched, textured, weight);
		}

		/// <summary>
		/// ÊñáÂ≠óÂàó„ÇíÂàóÊåôÈ´î„Å´Â§âÊèõ„Åô„Çã„ÄÇ
		/// </summary>
		/// <typeparam name="T">ÂàóÊåôÈ´îÂûã</typeparam>
		/// <param name="numberText">Êï∞ÂÄ§„ÅÆÊñáÂ≠óÂàó</param>
		/// <returns>ÂàóÊåôÈ´î„ÅÆÂÄ§</returns>
		private static T toEnum<T>(string numberText) where T : struct, IConvertible
		{
			// Boxing the parsed int and unboxing it as T succeeds only when T's underlying type is
			// int; otherwise the cast throws InvalidCastException. Undefined numbers are not
			// rejected, so "99" becomes (T)99 even if no member has that value.
			return (T)(object)int.Parse(numberText);
		}

		/// <summary>
		/// ÊñáÂ≠óÂàó„ÇíÂàóÊåôÈ´î„Å´Â§âÊèõ„Åô„Çã„ÄÇ
		/// </summary>
		/// <param name="boolText">booleanÊñáÂ≠óÂàó„ÄÇ"true"„ÅÆ„Åø„ÅåtrueÊâ±„ÅÑ„Å®„Å™„Çä‰ªñ„ÅÆÂ†¥Âêàfalse„Å®„Å™„Çã„ÄÇ</param>
		/// <returns>ÂàóÊåôÈ´î„ÅÆÂÄ§</returns>
		private static bool toBool(string boolText)
		{
			// The comparison is exact and case-sensitive: "True", "1" or a missing attribute
			// (null) all give false.
			return boolText == "true";
		}

		/// <summary>
		/// Êù°‰ª∂„Ç™„Éñ„Ç∏„Çß„ÇØ„Éà„ÅÆÁîüÊàê
		/// </summary>
		/// <param name="c">Ê∫ê„ÅÆ„É°„Éá„Ç£„Ç¢</param>
		/// <returns>Êù°‰ª∂„Ç™„Éñ„Ç∏„Çß„ÇØ„Éà</returns>
		public IDefaultValueCondition CreateCondition(Control c)
		{
			// Building the condition from the Control here lets EngineItem pass it straight back
			// into GetDefaultValue.
			return DefaultValueConditionFactory.GetInstance().Get(c);
		}
	}

	/// <summary>
	/// „Ç®„É≥„Ç∏„É≥ÊÉÖÂ†±„ÅÆÊúÄÂ∞èÂçò‰ΩçÊÉÖÂ†±
	/// „Éá„Éº„Çø‰ªïÊßò„Å´Âç≥„Åó„Åü„Éá„Éº„Çø„ÇíÊåÅ„Å§
	/// </summary>
	public class EngineItem : ModelBase
	{
		/// <summary>
		/// „É≠„Ç∞
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(typeof(EngineItem));

		/// <summary>
		/// Only changes to these print control properties lead to a visibility or default update in
		/// _mediaPrintControl_PropertyChanged; other property names are ignored.
		/// </summary>
		private static HashSet<string> propertiesCheckList = new HashSet<string>()
		{
			"Color", "PaperCoated", "PaperType", "Punched", "TexturesSetting",
			"PaperSizeCode", "PaperSizeUnknownMain", "PaperSizeUnknownVertical"
		};


		/// <summary>
		/// Item„ÅÆÂü∫Â∫ï„Éá„Éº„Çø
		/// </summary>
		private EngineParam _param;

		/// <summary>
		/// decideDefault„ÅÆÊó¢ÂÆöÂÄ§
		/// </summary>
		private IFlexibleDefaultValueConfiguration _defaultConfig;

		/// <summary>
		/// // ItemÊúâÂäπÂà§ÂÆöÊ©üËÉΩ
		/// </summary>
		private EngineItemsVisibilityDecider _visibilityDecider;

		/// <summary>
		/// ÂàùÊúüÂÄ§ÔºàDecimalÔºâ
		/// Ê£íË°®Á§∫„ÅÆ‰ΩøÁî®Áî®ÈÄî
		/// </summary>
		private int? _initialDecValue;

		/// <summary>
		/// „É°„Éá„Ç£„Ç¢ÊÉÖÂ†±ÂàùÊúüÂåñ/CustomMediaÂ£∞‰ΩúÊàêÊôÇ„Å´ÁôªÈå≤„Åæ„Åü„ÅØÁ∞°Êòì„É°„Éã„É•„ÉºÁôªÈå≤ÊúâÂäπÂà§ÂÆöÈÅ©Áî®ÂÖàÂà©Áî®Áî®ÈÄî
		/// </summary>
		private MediaBase _media;


		/// <summary>
		/// ÂÄ§„Éá„Éï„Ç©„É´„Éà
		/// </summary>
		private double _defaultValue;

		/// <summary>
		/// Â±ïÈñãË°®Á§∫ÊúâÁÑ°
		/// </summary>
		private bool _isVisible;

		/// <summary>
		/// ÂÄ§
		/// </summary>
		private double _value;

		/// <summary>
		/// Ë™≠ËæºÊôÇÂèØÂê¶
		/// </summary>
		private bool _isEnabled = true;

        /// <summary>
        /// Copies settings from another item without touching _media, _initialDecValue or event
        /// subscriptions. DefaultValue is assigned before Value so that an out-of-range copied
        /// Value falls back to the copied default rather than the old one.
        /// </summary>
        internal void Copy(EngineItem item)
        {
            _param = item._param;
            _visibilityDecider = item._visibilityDecider;
            _defaultConfig = item._defaultConfig;
            IsVisible = item.IsVisible;
            DefaultValue = item.DefaultValue;
            IsEnabled = item.IsEnabled;
            Value = item.Value;
        }
		/// <summary>
		/// ÂÜÖÈÉ®Áî®Copy„Ç≥„É≥„Çπ„Éà„É©„ÇØ„Çø
		/// </summary>
		/// <param name="item">Ë§áË£Ω„Åô„Çã„Ç§„É≥„Çπ„Çø„É≥„Çπ</param>
		private EngineItem(EngineItem item)
		{
			// A clone made this way has no media and no change subscriptions, and IsValueChanged
			// stays false until Initialize records a baseline; _isEnabled already holds true from
			// its initializer before Copy overwrites it.
			Copy(item);
		}

		/// <summary>
		/// EngineItem„ÇíÊßãÁØâ„Åó„Åæ„Åô
		/// </summary>
		/// <param name="param"></param>
		/// <param name="visibilityDecider">itemÊúâÂäπÂà§ÂÆöÊ©üËÉΩ</param>
		public EngineItem(EngineParam param, IFlexibleDefaultValueConfiguration defaultValueConfig, EngineItemsVisibilityDecider visibilityDecider)
		{
			if (param == null)
			{
				throw new ArgumentNullException("param");
			}

			_param = param;
			_defaultConfig = defaultValueConfig;
			_visibilityDecider = visibilityDecider;
			// Flexible items start at the midpoint of their range until Initialize looks up a real
			// default, e.g. Min 0 and Max 10 give 5; other items use the parameter's InitValue.
			// DefaultValue is set first because the Value setter falls back to it when out of
			// range.
			DefaultValue = _param.Flexible ? (_param.Min + _param.Max) / 2 : _param.InitValue;

			Value = DefaultValue;
			// _media is still null here, so the decider judges visibility without media;
			// visibilityDecider must not be null because it is called at once.
			IsVisible = _visibilityDecider.IsVisible(_param, _media);
		}

		/// <summary>
		/// „É°„Éá„Ç£„Ç¢ÊÉÖÂ†±ÂàùÊúüÂåñ
		/// </summary>
		/// <param name="media">„É°„Éá„Ç£„Ç¢ÊÉÖÂ†±</param>
		/// <param name="useDefaultForNotCopiedItem">Ë®≠ÂÆöÂÄ§„ÅÆ„Ç≥„Éî„ÉºÊäëÊ≠¢È†ÖÁõÆ„Å´„Å§„ÅÑ„Å¶„ÅÆÂÄ§„ÇíÂàùÊúü„Çµ„Ç§„Ç∫„ÅÆÈÄÅ‰ø°„Éû„ÉÉ„ÉóÂÄ§„Åã„ÇâË™≠ËæºÁî®„ÅÆÊ®ôÊ∫ñÂÄ§„Å´Ë™≠Ëæº„Åµ„Åã„Å©„ÅÜ„Åã</param>
		public void Initialize(MediaBase media, bool useDefaultForNotCopiedItem)
		{
			// Both media and its PrintControl are required because PrintControl is the source of
			// the flexible-default condition and of the change events registered at the end.
			if (media == null)
			{
				throw new ArgumentNullException("media");
			}

			if (media.PrintControl == null)
			{
				throw new ArgumentNullException("PrintControl");
			}

			// The lookup runs when the item has no separate default field (ByteDefOffset <= 0), or
			// when it has one but the media carries no engine data to read it from; when engine
			// data exists and a default field is defined, the default is read from the data
			// instead. Because && binds tighter than ||, the test reads as (EngineParam == null &&
			// ByteDefOffset > 0) || ByteDefOffset <= 0.
			if (_param.Flexible)
			{

				// flexible„ÅÆ„Å®„Åç„ÄÅdecideDefault„ÇíÁî®Ë™ø„Åô„Çã
				if (media.EngineParam == null && _param.ByteDefOffset > 0 || _param.ByteDefOffset <= 0)
				{
					try
					{
						IDefaultValueCondition condition = _defaultConfig.CreateCondition(media.PrintControl);
						DefaultValue = _defaultConfig.GetDefaultValue(Id, condition);
					}
					catch (KeyNotFoundException e)
					{
						log.Warn(e);
						log.Warn(String.Format("Initialize data not exist. Id: {0}", _param.ItemId));
						log.Warn(String.Format("Pattern information: PaperSize: {0}, Paperweight: {1}, TexturesSetting: {2}, Punched: {3}, PaperCoated: {4}, Color: {5}",
						media.PrintControl.PaperSizeCode,
						media.PrintControl.PaperWeight,
						media.PrintControl.TexturesSetting,
						media.PrintControl.Punched,
						media.PrintControl.PaperCoated,
						media.PrintControl.Color));
						// Falls back to the range midpoint when the XML has no matching pattern or
						// no entry for this item, matching the constructor's starting value.
						DefaultValue = (_param.Min + _param.Max) / 2;
					}
				}
			}

			// Engine„Éá„Éº„ÇøÁî®Ë™øÊ™¢Ë®º
			if (media.EngineParam != null)
			{
				// Engine„Éá„Éº„Çø„ÇíË™≠„ÅøËæº„ÇÄ
				_readFromEngineData(media.EngineParam, useDefaultForNotCopiedItem);
				// Only the first load from engine data sets the baseline that IsValueChanged
				// compares DecValue against; later Initialize calls keep it.
				if (!_initialDecValue.HasValue)
				{
					_initialDecValue = DecValue;
				}
			}
			else
			{
				// Without engine data, Value is reset to the default just computed.
				Value = DefaultValue;
			}

			// Registration comes last so visibility is recomputed against the new media after the
			// values are set.
			RegisterChangedEvent(media);
		}

		/// <summary>
		/// ÂÄ§„ÅÆÂ§âÊõ¥Êúâ„ÇäÁÑ°„Åó
		/// </summary>
		public bool IsValueChanged
		{
			get
			{
				// Before any baseline exists, as after construction or cloning, the item reports
				// no change. The comparison uses the scaled integer, so doubles that round to the
				// same DecValue do not count as a change.
				if (_initialDecValue.HasValue)
				{
					return _initialDecValue != DecValue;
				}
				return false;
			}
		}

		/// <summary>
		/// ÁîüÊàêÂæåÁîüÊàê„Åó„ÅüÂ†¥Âêà„ÅÆ„Å´„Çã„Éô„É≥„ÉàÁôªÈå≤
		/// </summary>
		/// <param name="media">„É°„Éá„Ç£„Ç¢ÊÉÖÂ†±</param>
		public void RegisterChangedEvent(MediaBase media)
		{
			// CustomMedia -> Common
			if (_media != null)
			{
				// Handlers are removed from the previously registered media first so one item does
				// not listen to two media at once; this needs the old media's PrintControl to be
				// non-null.
				_media.PrintControl.PropertyChanged -= _mediaPrintControl_PropertyChanged;
				if (_media is CustomMedia)
				{
					_media.PropertyChanged -= _customMedia_PropertyChanged;
				}
			}

			_media = media;

			var custom = media as CustomMedia;
			if (custom != null)
			{
				_changeAssingedTrays();
				// Removing before adding keeps a single handler attached even when the same media
				// is registered twice.
				custom.PropertyChanged -= _customMedia_PropertyChanged;
				custom.PropertyChanged += _customMedia_PropertyChanged;
			}

			// Á©∂Ê•µÂÖàËá™Áî®Á¥ôÁî®ÈÄî„Å´„Çà„Çã‰∫ãÂâçÊúâÂäπÂà§ÂÆö
			_changePaperSize();

			// Common -> CustomMedia
			media.PrintControl.PropertyChanged -= _mediaPrintControl_PropertyChanged;
			// As with custom media, the handler is removed before it is added, so repeated
			// registration with the same media leaves one subscription.
			media.PrintControl.PropertyChanged += _mediaPrintControl_PropertyChanged;
		}

		/// <summary>
		/// ÊúâÂäπ„Å™ÂÄ§„ÅãÁ¢∫Ë™ç
		/// </summary>
		/// <returns>true:ÊúâÂäπ„Å™ÂÄ§ false:ÁÑ°Âäπ„Å™ÂÄ§</returns>
		public bool IsValid()
		{
			// Both Value and DefaultValue must lie in the inclusive range, e.g. with Min 0 and Max
			// 10 a Value of 10 is valid while 10.5 is not.
			return Value >= Min && Value <= Max && DefaultValue >= Min && DefaultValue <= Max;
		}
		/// <summary>
		/// ‰∏çÊ≠£ÂÄ§Ë£úÊ≠£Âá¶ÁêÜ
		/// </summary>
		/// <param name="printControl">ÂãïÁöÑÊó¢ÂÆöÂÄ§ÂèñÂæóÁî®ÂÄ§Ê±∫ÂÆöÊù°‰ª∂</param>
		public void Adjust(Control printControl)
		{
			// „Éá„Éï„Ç©„É´„ÉàÂÄ§„ÅÆË£úÊ≠£ÂÅöÔΩ©Ôæò
			if (DefaultValue < Min || DefaultValue > Max)
			{
				// The default is repaired first because the Value repair below falls back to it.
				log.Warn(string.Format("Default value incorrect. ID = {0}, DefaultValue = {1}, Min = {2}, Max = {3}", Id, DefaultValue, Min, Max));
				if (_param.Flexible)
				{
					try
					{
						IDefaultValueCondition condition = _defaultConfig.CreateCondition(printControl);
						DefaultValue = _defaultConfig.GetDefaultValue(Id, condition);
					}
					catch (KeyNotFoundException)
					{
						// Unlike Initialize, a missing pattern here falls back to Min rather than
						// the midpoint.
						DefaultValue = _param.Min;
					}
				}
				else
				{
					DefaultValue = _param.InitValue;
				}
				log.Warn(string.Format("Adjust default value to {0}", DefaultValue));
			}

			if (Value < Min || Value > Max)
			{
				log.Warn(string.Format("Engine is not corrected. ID = {0}, Value = {1}, Min = {2}, Max = {3}. Using default value: {4}", Id, Value, Min, Max, DefaultValue));
				// DefaultValue is within range at this point because its setter replaces
				// out-of-range values with the midpoint.
				Value = DefaultValue;
			}
		}


		/// <summary>
		/// ÂÄ§Ê±∫ÂÆöÊ©üËÉΩ„ÇíÂèñÂæó/„Çª„ÉÉ„Éà„Åô„Çã„ÄÇ„Çª„ÉÉ„Éà„Åô„Çã„Å®IsVisible„Éó„É≠„Éë„ÉÜ„Ç£„ÇÇÂÜçË®àÁÆó„Åï„Çå„Çã„ÄÇ
		/// </summary>
		public EngineItemsVisibilityDecider VisibilityDecider
		{
			get
			{
				return _visibilityDecider;
			}
			set
			{
				_visibilityDecider = value;
				// Visibility is recomputed at once with the new decider and the current media,
				// which may still be null.
				IsVisible = _visibilityDecider.IsVisible(_param, _media);
			}
		}


		/// <summary>
		/// CustomMedia„ÅÆÂ§âÊõ¥
		/// </summary>
		/// <param name="sender">Ê§úÁü•Ë∑≥</param>
		/// <param name="e">Ê§úÁü•„Ç§„Éô„É≥„ÉàÂºïÊï∞</param>
		private void _customMedia_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only notifications from a CustomMedia sender are handled, and only a TrayList change
			// leads to a visibility update.
			if (!(sender is CustomMedia))
			{
				return;
			}

			if (e.PropertyName.Equals("TrayList"))
			{
				_changeAssingedTrays();
			}
		}

		/// <summary>
		/// Control-È†ÖÁõÆ„ÅÆÂ§âÊõ¥Ê§úÁü•„Ç§„Éô„É≥„ÉàÂá¶ÁêÜ
		/// </summary>
		/// <param name="sender">Ê§úÁü•Ë∑≥</param>
		/// <param name="e">Ê§úÁü•„Ç§„Éô„É≥„ÉàÂºïÊï∞</param>
		private void _mediaPrintControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Notifications are ignored unless they come from a Control and name a property in
			// propertiesCheckList.
			Control control = sender as Control;
			if (control == null)
			{
				return;
			}

			if (!propertiesCheckList.Contains(e.PropertyName))
			{
				return;
			}

			//Á©∂Ê•µÂÖàËá™Áî®Á¥ôÂõûÈÅø„Äê„ÉÅ„Çß„ÉÉ„ÇØ„É™„Çπ„ÉàË∏è„Åø„Äë
			if (e.PropertyName.Equals("PaperSizeUnknownMain") || e.PropertyName.Equals("PaperSizeUnknownVertical"))
			{
				// Custom paper size changes affect only visibility, so they return before any
				// default lookup.
				_changePaperSize();
				return;
			}
			//Á©∂Ê•µÂÖàËá™Áî®Á¥ôÂõûÈÅøÊú¨‰Ωì

			if (_param.Flexible)
			{
				try
				{
					// Any other listed property changes the paper condition, so a flexible item
					// looks up a new default for it; Value is left as it is, and when no pattern
					// matches the previous default stays.
					IDefaultValueCondition condition = _defaultConfig.CreateCondition(control);
					DefaultValue = _defaultConfig.GetDefaultValue(Id, condition);
				}
				catch (KeyNotFoundException ke)
				{
					log.Warn("fiexible default value not found", ke);
				}
			}
		}
		

		/// <summary>
		/// ÊäúÊû∂ÊåáÂÆöÊÉÖÂ†±Â§âÊõ¥
		/// </summary>
		private void _changeAssingedTrays()
		{
			// Both helpers recompute visibility from the decider and the current media; they are
			// separate entry points for tray changes and paper size changes.
			IsVisible = _visibilityDecider.IsVisible(_param, _media);
		}

		private void _changePaperSize()
		{
			IsVisible = _visibilityDecider.IsVisible(_param, _media);
		}

		/// <summary>
		/// EngineData„Åã„ÇâÊ¨°„ÅÆÂÄ§„ÇíË™≠„Åø„Å®„Çã
		/// </summary>
		/// <param name="data">EngineData</param>
		/// <param name="useDefaultForNotCopiedItem">Ë®≠ÂÆöÂÄ§„ÅÆ„Ç≥„Éî„ÉºÊäëÊ≠¢È†ÖÁõÆ„Å´„Å§„ÅÑ„Å¶„ÅÆÂÄ§„ÇíÂàùÊúü„Çµ„Ç§„Ç∫„ÅÆÈÄÅ‰ø°„Éû„ÉÉ„ÉóÂÄ§„Åã„ÇâË™≠ËæºÁî®„ÅÆÊ®ôÊ∫ñÂÄ§„Å´Ë™≠Ëæº„Åµ„Åã„Å©„ÅÜ„Åã</param>
		public void LoadFromEngineData(byte[] data, bool useDefaultForNotCopiedItem)
		{
			// Null data is ignored here, leaving Value and DefaultValue unchanged, whereas
			// _readFromEngineData itself throws on null.
			if (data == null)
			{
				return;
			}
			_readFromEngineData(data, useDefaultForNotCopiedItem);
		}

		/// <summary>
		/// EngineData„Åã„ÇâÊ¨°„ÅÆÂÄ§„ÇíË™≠„Åø„Å®„Çã
		/// </summary>
		/// <param name="data">EngineData</param>
		/// <param name="useDefaultForNotCopiedItem">Ë®≠ÂÆöÂÄ§„ÅÆ„Ç≥„Éî„ÉºÊäëÊ≠¢È†ÖÁõÆ„Å´„Å§„ÅÑ„Å¶„ÅÆÂÄ§„ÇíÂàùÊúü„Çµ„Ç§„Ç∫„ÅÆÈÄÅ‰ø°„Éû„ÉÉ„ÉóÂÄ§„Åã„ÇâË™≠ËæºÁî®„ÅÆÊ®ôÊ∫ñÂÄ§„Å´Ë™≠Ëæº„Åµ„Åã„Å©„ÅÜ„Åã</param>
		private void _readFromEngineData(byte[] data, bool useDefaultForNotCopiedItem)
		{
			_validateEngineDataArg(data);
			Func<byte[], int, int, double> toDouble;
			// Signedness of the field is inferred from the range: a negative Min means the bytes
			// are decoded as signed, otherwise as unsigned. WriteToEngineData uses the same rule,
			// so both directions agree.
			if(Min < 0)
			{
				toDouble = _toDoubleFromSignedData;
			}
			else
			{
				toDouble = _toDoubleFromUnsignedData;
			}

			// The stored value is read unless the item is marked NotCopy and the caller asked to
			// use defaults for such items. The raw number is divided by Convert, e.g. raw 150 with
			// Convert 10 gives 15.0, and an out-of-range result is replaced by the current
			// DefaultValue through the Value setter.
			if (!_param.NotCopy || !useDefaultForNotCopiedItem)
			{
				Value = toDouble(data, _param.ByteOffset, _param.ByteNumber) / _param.Convert;
			}
			else
			{
				Value = DefaultValue;
			}

			// Value is read before DefaultValue, so an out-of-range Value falls back to the
			// default held before this load, not the one about to be read.
			bool readDefault = !_param.NotCopyDef || !useDefaultForNotCopiedItem;
			// A ByteDefOffset of zero or less means the item has no separate default field; when
			// one exists it has the same byte width as the value field.
			if (_param.ByteDefOffset > 0 && readDefault)
			{
				DefaultValue = toDouble(data, _param.ByteDefOffset, _param.ByteNumber) / _param.Convert;
			}
		}

		/// <summary>
		/// Engine„Éá„Éº„Çø„Å´Êõ∏„ÅçËæº„ÇÄ
		/// </summary>
		/// <param name="data">Engine„Éá„Éº„Çø„ÅÆÊåáÂÆöÔºàÂÆüÊñΩÂæå„Å´ÁµêÊûú„ÇíÂèçÊò†„Åß„Åç„Çã„ÅÆ„Åß„ÄÅÂæåReload„ÅØ‰∏çË¶ÅÔºâ</param>
		public void WriteToEngineData(byte[] data)
		{
			_validateEngineDataArg(data);
			// Signed encoding is chosen by the same Min < 0 rule used when reading.
			bool isSigned = this.Min < 0.0d;

			// Convert.ToInt32 rounds to the nearest integer with halves going to the even
			// neighbour, e.g. Value 2.5 with Convert 1 is written as 2 and 3.5 as 4. Products
			// beyond the int range throw OverflowException.
			int value = Convert.ToInt32(Value * _param.Convert);
			_writeToData(data, isSigned, value, _param.ByteOffset, _param.ByteNumber);

			// The default is written only when a separate default field exists, using the same
			// width and sign rule as the value.
			if (_param.ByteDefOffset > 0)
			{
				int dValue = Convert.ToInt32(DefaultValue * _param.Convert);
				_writeToData(data, isSigned, dValue, _param.ByteDefOffset, _param.ByteNumber);
			}
		}

		/// <summary>
		/// ÊåáÂÆö„Éê„Ç§„Éà„Ç™„Éï„Çª„ÉÉ„Éà„Å´Êï∞ÂÄ§„ÇíÊõ∏„ÅçËæº„ÇÄ„ÄÇ
		/// </summary>
		/// <param name="data">Engine„Çà„ÇäÂèóÂ†±„Åó„Åü. mõ„ÅÆ„Ç≥„Éî„Éº„Å´Êõ∏„ÅçËæº„ÇÄ</param>
		/// <param name="isSigned">Ê≠£Ë≤†Ë®≠ÂÆöÂÆü‰Ωì</param>
		/// <param name="decValue">Â¢óÂπÖ„ÇíÊéõ„Åë„ÅüÂÄ§</param>
		/// <param name="offset">Êõ∏„ÅçËæº„ÅøÂÖà„ÅÆ„Ç™„Éï„Çª„ÉÉ„Éà</param>
		/// <param name="length">Êõ∏„ÅçËæº„ÅøÈï∑„ÅïÔºà1„ÅãÔΩû2Ôºâ</param>
		private void _writeToData(byte[] data, bool isSigned, int decValue, int offset, int length)
		{
			// A length of 2 selects the two-byte encoding and any other length the one-byte
			// encoding; BlockCopy then copies length bytes, so a length larger than the encoded
			// array throws ArgumentException.
			byte[] b = null;
			if(length == 2)
			{
				b = To2ByteValue(decValue, isSigned);
			}
			else
			{
				b = To1ByteValue(decValue, isSigned);
			}
			Buffer.BlockCopy(b,0,data, offset, length);
		}

		/// <summary>
		/// In the default unchecked context the casts keep only the low bits, so an int outside the
		/// field's range wraps: 300 as an unsigned byte becomes 44, and 200 as a signed byte
		/// becomes -56.
		/// </summary>
		private static byte[] To1ByteValue(int decVal, bool signed)
		{
			if(signed)
			{
				return CommonUtils.GetBigEndianByteArray((sbyte)decVal);
			}
			return CommonUtils.GetBigEndianByteArray((byte)decVal);
		}

		/// <summary>
		/// The two-byte casts truncate the same way: 70000 as ushort becomes 4464, and 40000 as
		/// short becomes -25536.
		/// </summary>
		private static byte[] To2ByteValue(int decVal, bool signed)
		{
			if (signed)
			{
				return CommonUtils.GetBigEndianByteArray((short)decVal);
			}
			return CommonUtils.GetBigEndianByteArray((ushort)decVal);
		}

		/// <summary>
		/// Both readers widen the helper's integer result to double so it can be divided by Convert
		/// in _readFromEngineData.
		/// </summary>
		private static double _toDoubleFromSignedData(byte[] src, int offset, int length)
		{
			return CommonUtils.GetBigEndianInt16(src, offset, length);
		}

		private static double _toDoubleFromUnsignedData(byte[] src, int offset, int length)
		{
			return CommonUtils.GetBigEndianUInt16(src, offset, length);
		}

		/// <summary>
		/// EngineData„ÅÆÊù°‰ª∂Á¢∫Ë™ç
		/// </summary>
		/// <param name="data">EngineData</param>
		private void _validateEngineDataArg(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}

			// The buffer must reach the end of whichever field lies further out, e.g. ByteOffset
			// 10 with ByteNumber 2 needs 12 bytes, and a ByteDefOffset of 40 raises the need to
			// 42. A default field placed before the value field is covered by the value field's
			// requirement.
			int requiredSize = _param.ByteOffset + _param.ByteNumber;
			if ((_param.ByteDefOffset > 0) && (_param.ByteDefOffset > _param.ByteOffset))
			{
				requiredSize = _param.ByteDefOffset + _param.ByteNumber;
			}
			// EngineItems pads short input to EngineDataSize before handing it to items, so on
			// that path this throws when a field lies beyond EngineDataSize.
			if (data.Length < requiredSize)
			{
				throw new ArgumentException("data size shortage");
			}
		}

		/// <summary>
		/// ID
		/// </summary>
		public int Id
		{
			get
			{
				return _param.ItemId;
			}
		}

		/// <summary>
		/// 2Èöé„ÇíË°®Á§∫„Åô„ÇãID
		/// </summary>
		public string SecondCategoryId
		{
			get
			{
				return _param.SecondCategoryItemId;
			}
		}

		/// <summary>
		/// 3Èöé„ÇíË°®Á§∫„Åô„ÇãID
		/// </summary>
		public string ThirdCategoryId
		{
			get
			{
				return _param.ThirdCategoryItemId;
			}
		}

		/// <summary>
		/// ÊåáÂÆöÂèØËÉΩÂÄ§ÊúÄÂ∞èÂÄ§
		/// </summary>
		public double Min
		{
			get
			{
				return _param.Min;
			}
		}

		/// <summary>
		/// ÊåáÂÆöÂèØËÉΩÂÄ§ÊúÄÈ´òÂÄ§
		/// </summary>
		public double Max
		{
			get
			{
				return _param.Max;
			}
		}

		/// <summary>
		/// ÊåáÂÆöÂèØËÉΩÂÄ§ÊúÄÂ∞èÂçò‰Ωç
		/// </summary>
		public double Step
		{
			get
			{
				return _param.Step;
			}
		}

		/// <summary>
		/// ÂÄ§„Éá„Éï„Ç©„É´„Éà
		/// </summary>
		public double DefaultValue
		{
			get
			{
				return _defaultValue;
			}
			set
			{
				// An out-of-range default is logged and replaced by the range midpoint, e.g.
				// setting 20 with Min 0 and Max 10 stores 5.
				value = adjustValue(value);
				SetPropertyAndNotify(ref this._defaultValue, value);
			}
		}

		/// <summary>
		/// Â±ïÈñãË°®Á§∫ÊúâÁÑ°
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			// Only this class changes visibility, from the visibility decider or from a copied
			// item.
			private set
			{
				SetPropertyAndNotify(ref this._isVisible, value);
			}
		}

		/// <summary>
		/// Â±ïÈñãË°®Á§∫ÊúâÁÑ°
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			// Enabled state is set from inside the assembly, for example by the C3/P3 item
			// relations.
			internal set
			{
				SetPropertyAndNotify(ref this._isEnabled, value);
			}
		}

		/// <summary>
		/// ÂÄ§ÔºàFlexibleÊúâÁÑ°Âà§ÂÆöÔºâ
		/// </summary>
		public double Value
		{
			get
			{
				return _value;
			}
			set
			{
				// An out-of-range Value falls back to the current DefaultValue instead of the
				// midpoint, e.g. setting 12 with Min 0, Max 10 and default 4 stores 4.
				value = adjustValue(value, DefaultValue);
				SetPropertyAndNotify(ref _value, value);
			}
		}

		/// <summary>
		/// ÂÄ§ÔºàÊ±∫ÂÆöÊ©üËÉΩÁÑ°Ôºâ
		/// </summary>
		public int DecValue
		{
			get
			{
				// The scaled integer as stored in engine data, with the same rounding as
				// WriteToEngineData, e.g. Value 2.5 with Convert 10 gives 25.
				return Convert.ToInt32(_value * _param.Convert);
			}
		}

		/// <summary>
		/// Âçò‰Ωç
		/// </summary>
		public string Unit
		{
			get
			{
				// An empty unit key gives an empty string; otherwise the key is looked up in the
				// Lang resources, and ResourceManager.GetString yields null when the key is
				// missing.
				if (string.IsNullOrEmpty(_param.Unit))
				{
					return string.Empty;
				}

				return Lang.Properties.Resources.ResourceManager.GetString(_param.Unit);
			}
		}

		/// <summary>
		/// IC/no. ÊúâÂäπÊ°ÅÊï∞
		/// </summary>
		public int Round
		{
			get
			{
				// Decimal places follow the power of ten in Convert, truncated: Convert 100 gives
				// 2, Convert 50 gives 1 and Convert 1 gives 0; negative results are raised to 0.
				int ret = (int)Math.Log10(_param.Convert);
				if (ret < 0)
				{
					ret = 0;
				}
				return ret;
			}
			
		}

		/// <summary>
		/// ‰πóÁéá
		/// </summary>
		public int Magnification
		{
			get 
			{
				return _param.Convert;
			}
		}

		/// <summary>
		/// Áîü„Éá„Éº„ÇøË°®Á§∫Áî®„ÄÅÂÖàÊñπÂÆ£Ë®ÄÂàùÊúüÂåñÁî®
		/// </summary>
		public bool CanCreate
		{
			get
			{
				// Delegates to the current decider with the current media, which stays null until
				// Initialize or RegisterChangedEvent has run.
				return _visibilityDecider.CanCreate(_param, _media);
			}
		}

		/// <summary>
		/// ÁØÑÂõ≤Â§ñ„ÅÆÂ†¥Âêà„Å´ÁØÑÂõ≤‰ª•ÂÜÖ„Å´Ë£úÊ≠£„Åô„Çã
		/// </summary>
		/// <param name="value">Ë®≠ÂÆöÂÄ§</param>
		/// <returns>Ë£úÊ≠£Â∫¶ÈÅ©Áî®</returns>
		private double adjustValue(double value)
		{
			// Used for DefaultValue: an out-of-range value is logged and replaced with the range
			// midpoint.
			if (value < Min || value > Max)
			{
				log.Warn(string.Format("value({0}) is out of range ({1}~{2}) (itemId={3})", value, Min, Max, Id));
				return (Min + Max) / 2;
			}
			return value;
		}

		/// <summary>
		/// ÁØÑÂõ≤Â§ñ„ÅÆÂ†¥Âêà„Å´Êó¢ÂÆöÂÄ§„ÇíÈÅ©Áî®„Åô„Çã
		/// </summary>
		/// <param name="value">Ë®≠ÂÆöÂÄ§</param>
		/// <param name="defaltValue">Êó¢ÂÆöÂÄ§</param>
		/// <returns>ÁØÑÂõ≤Â§ñ„ÅÆÂ†¥ÂêàÊó¢ÂÆöÂÄ§ÈÅ©Áî®</returns>
		private double adjustValue(double value, double defaltValue)
		{
			// Used for Value: an out-of-range value is logged and replaced with the supplied
			// default.
			if (value < Min || value > Max)
			{
				log.Warn(string.Format("value({0}) is out of range ({1}~{2}), use defaltValue({3}) (itemId={4})", value, Min, Max, defaltValue, Id));
				return defaltValue;
			}
			return value;
		}

		public object Clone()
		{
			// The copy comes from the private copy constructor, so it shares the parameter,
			// configuration and decider objects but has no media or subscriptions.
			return new EngineItem(this);
		}
	}
}
namespace Com.Ralvirix.Obdavia.Model.Engine
{
	/// <summary>
	/// EngineItem„ÅÆÈõÜÂêàÂÆöÁæ©
	/// </summary>
	public abstract class EngineItems : ICloneable
	{
		/// <summary>
		/// „É≠„Ç∞
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(typeof(EngineItems));

		/// <summary>
		/// „Çµ„Éñ„ÇØ„É©„Çπ„ÅÆÊÉÖÂ†±„Åã„ÇâÁõ∏‰∫í‰æùÂ≠òÈñ¢‰øÇ„ÇíË®≠ÂÆö„Åô„Çã
		/// </summary>
		/// <param name="machineSetting"></param>
		protected abstract void SetDependencyRelations(MachineSetting machineSetting);

		/// <summary>
		/// EngineItem„ÅÆÁä∂ÊÖã„Çí‰øùÊåÅ„Åó„Åæ„Åô„ÄÇGenerateEngineData„ÅßÂèñÂæó„Åß„Åç„Åæ„Åô
		/// </summary>
		protected Dictionary<int, EngineItem> _itemMap = new Dictionary<int, EngineItem>();

		/// <summary>
		/// Editing *****ItemsPanel„ÅÆÂ±ïÈñãÊÉÖÂ†±„ÇíÁÆ°ÁêÜ„Åô„Çã„ÄÇ
		/// </summary>
		private EngineItemsVisibilityDecider _visibilityDecider;

		/// <summary>
		/// EngineData„ÅÆ„Çµ„Ç§„Ç∫„ÇíÂèñÂæó„Åó„Åæ„Åô
		/// </summary>
		public abstract int EngineDataSize { get; }

        /// <summary>
        /// Copies state into existing items by matching Id; items the other collection lacks keep
        /// their state, and items found only in the other collection are not added.
        /// </summary>
        internal void Copy(EngineItems engineItems)
        {
			foreach (var item in _itemMap.Values)
            {
				var compare = engineItems.GetItem(item.Id);
				if (compare != null)
				{
					item.Copy(compare);
				}
            }
        }

		/// <summary>
		/// EngineItems„ÇíÊßãÁØâ„Åó„Åæ„Åô
		/// </summary>
		/// <param name="parameters">Ê©üÂô®Áî®ÂçòÁã¨„Éë„É©„É°„Éº„Çø</param>
		/// <param name="defaultValueConfig">ÂãïÁöÑÊó¢ÂÆöÂÄ§Ë®≠ÂÆö</param>
		public EngineItems(IEnumerable<EngineParam> parameters, IFlexibleDefaultValueConfiguration defaultValueConfig)
		{
			// All items share one default decider until MachineSetting replaces it; duplicate Ids
			// in parameters leave the last item in the map.
			_visibilityDecider = new EngineItemsVisibilityDecider();
			foreach (var item in parameters.Select(x => new EngineItem(x, defaultValueConfig, _visibilityDecider)))
			{
				_itemMap[item.Id] = item;
			}
			// SetDependencyRelations runs inside the base constructor, before the subclass
			// constructor body; subclass field initializers have already run by then, so maps they
			// declare are usable.
			SetDependencyRelations(null);
		}

		/// <summary>
		/// Ê©üÂô®ÊÉÖÂ†±ÊúâÁÑ°„ÅÆË®≠ÂÆöÔºàItemVisibilityÂÄ§Ê±∫ÂÆöÊ©üËÉΩ„ÅÆØÂüêËæºÁ≠âÔºâ
		/// </summary>
		public MachineSetting MachineSetting
		{
			set
			{
				EngineItemsVisibilityDeciderFactory factory = new EngineItemsVisibilityDeciderFactory();

				// Each item gets the new decider, which recomputes its visibility, before the
				// subclass rebuilds its item relations for the setting.
				_visibilityDecider = factory.Create(value);
				foreach (var item in _itemMap.Values)
				{
					item.VisibilityDecider = _visibilityDecider;
				}

				SetDependencyRelations(value);
			}
		}

		/// <summary>
		/// ÂøÖË¶Å„ÅÆÂÄ§„ÅÆÂàùÊúüÂåñ
		/// </summary>
		/// <param name="media">„É°„Éá„Ç£„Ç¢ÊÉÖÂ†±</param>
		public void Initialize(MediaBase media)
		{
			foreach (var item in _itemMap.Values)
			{
				// Passing false reads every stored value from the media's engine data, including
				// items marked NotCopy.
				item.Initialize(media, false);
			}
		}

		/// <summary>
		/// ‰∏çÊ≠£ÂÄ§Ë£úÊ≠£Âá¶ÁêÜ
		/// </summary>
		/// <param name="printControl">ÂãïÁöÑÊó¢ÂÆöÂÄ§ÂèñÂæóÁî®ÂÄ§Ê±∫ÂÆöÊù°‰ª∂</param>
		public void Adjust(Control printControl)
		{
			// Only items that fail IsValid are repaired; valid items are left as they are.
			foreach (EngineItem item in _itemMap.Values.Where(x => !x.IsValid()))
			{
				item.Adjust(printControl);
			}
		}

		/// <summary>
		/// ÊúâÂäπ„Å™ÂÄ§„ÅãÂà§ÂÆö
		/// ÁÑ°ÂäπÂÄ§„Åå„ÅÇ„Çã„Å®falseÁÑ°„Åë„Çå„Å∞true
		/// </summary>
		/// <returns>ÊúâÂäπ„Å™ÂÄ§„ÅÆÂ†¥Âêätrue ÁÑ°Âäπ„Å™ÂÄ§„Åå„ÅÇ„Çã„Å®false</returns>
		public bool IsValid()
		{
			// Only the first invalid item found is logged, in the dictionary's enumeration order.
			EngineItem invalidItem = _itemMap.Values.FirstOrDefault(x => !x.IsValid());
			if (invalidItem != null)
			{
				log.Error(string.Format("Engine data invalid at ID: {0}. DefaultValue = {1}, Value = {2}, Min = {3}, Max = {4}", invalidItem.Id, invalidItem.DefaultValue, invalidItem.Value, invalidItem.Min, invalidItem.Max));
				return false;
			}
			return true;
		}
		/// <summary>
		/// EngineData„Åã„ÇâÊ¨°ÂÄ§„ÇíË™≠„Åø„Å®„Çã
		/// </summary>
		/// <param name="data">EngineData</param>
		/// <param name="useDefaultForNotCopiedItem">Ë®≠ÂÆöÂÄ§„ÅÆ„Ç≥„Éî„ÉºÊäëÊ≠¢È†ÖÁõÆ„Å´„Å§„ÅÑ„Å¶„ÅÆÂÄ§„ÇíÂàùÊúü„Çµ„Ç§„Ç∫„ÅãÊîπÊÇîÈÄÅ‰ø°„Éû„ÉÉ„ÉóÂÄ§„Åã„ÇâË™≠ÈÅ©Áî®ÊôÇ„ÅÆÈÄÅ‰ø°„Éû„ÉÉ„ÉóÂÄ§Ë™≠Ëæº„Åµ„Åã„Å©„ÅÜ„Åã</param>
		public void LoadFromEngineData(byte[] data, bool useDefaultForNotCopiedItem)
		{
			if (data == null)
			{
				return;
			}

			byte[] engineData;
			// Short input is copied into a zero-filled buffer of EngineDataSize, e.g. 150 bytes
			// for a 200-byte layout leave bytes 150 to 199 as zero; longer input is passed on as
			// it is.
			if (data.Length < EngineDataSize)
			{
				log.Warn(string.Format("EngineDataSize is short (expected {0}, but actual {1})", EngineDataSize, data.Length));
				engineData = new byte[EngineDataSize];
				Array.Copy(data, engineData, data.Length);
			}
			else
			{
				engineData = data;
			}

			// Each item reads only its own offsets from the shared buffer, so one item's result
			// does not depend on another's.
			foreach (EngineItem item in _itemMap.Values)
			{
				item.LoadFromEngineData(engineData, useDefaultForNotCopiedItem);
			}
		}

		/// <summary>
		/// ÁèæÂú®„ÅÆË®≠ÂÆöÂÄ§„ÅÆÂèñÂæó
		/// </summary>
		/// <returns>Ë®≠ÂÆöÂÄ§</returns>
		public IEnumerable<EngineItem> GetItems()
		{
			// Returns the live dictionary values rather than a copy, so callers see and change the
			// same item objects.
			return _itemMap.Values;
		}

		/// <summary>
		/// IDÊåáÂÆö„Åß„ÅÆË®≠ÂÆöÂÄ§ÂèñÂæó
		/// </summary>
		/// <param name="id">Tag number</param>
		/// <returns>ÂØæË±°EngineItem</returns>
		public EngineItem GetItem(int id)
		{
			// Unknown ids give null rather than an exception.
			if (!_itemMap.ContainsKey(id))
			{
				return null;
			}

			return _itemMap[id];
		}

		/// <summary>
		/// EngineItems„ÅÆÁä∂ÊÖã„Å´Âç≥„Åó„Åübyte[]„Éá„Éº„Çø
		/// </summary>
		/// <returns>Ê©üÂô®‰ΩøÁî®Áî®ÂçòÁã¨„Éë„É©„É°„Éº„ÇøSVS„ÉÅ„É£„Éº„Éà</returns>
		public byte[] GenerateEngineData()
		{
			// A fresh zero-filled buffer is used, so bytes not covered by any item come out as
			// zero instead of keeping values from loaded data.
			byte[] engineData = new byte[EngineDataSize];
			foreach (var item in _itemMap.Values)
			{
				item.WriteToEngineData(engineData);
			}
			return engineData;
		}

		/// <summary>
		/// Ë®≠ÂÆöÂÄ§Â§âÊõ¥„ÅÆÊúâÁÑ°Âà§Âà•
		/// </summary>
		public bool HasChangedValues
		{
			get
			{
				// True when any item's scaled value differs from the baseline recorded at its
				// first Initialize with engine data.
				return _itemMap.Values.Any(x => x.IsValueChanged);
			}
		}

		public object Clone()
		{
			// MemberwiseClone shares every other field with the original, including the decider
			// and subclass fields. SetDependencyRelations, called next, wires subclass relations
			// to the cloned items, and the C3/P3 subclass copies its relation dictionary before
			// adding to it, so the original's map stays unchanged.
			EngineItems clone = (this.MemberwiseClone() as EngineItems);

			// A new dictionary is needed because MemberwiseClone would leave both objects sharing
			// one map; each cloned item starts without media or subscriptions.
			clone._itemMap = new Dictionary<int, EngineItem>();
			foreach (var pair in _itemMap)
			{
				clone._itemMap[pair.Key] = pair.Value.Clone() as EngineItem;
			}

			// visibilityDecider„ÅÆÂÜçË®≠ÂÆö
			clone.SetDependencyRelations(null);

			return clone;
		}
	}

	/// <summary>
	/// EngineItems„ÅÆÂêÑ„Ç§„É≥„Çπ„Çø„É≥„Çπ„ÇíÁîüÊàê„Åó‰øùÊåÅ„Åó„Åæ„Åô
	/// ÁîüÊàêÁµêÊûú„ÅØ‰ΩøÁî®Áî®ÈÄî„Å´Âøú„Åò„Å¶ÁîªÈù¢„Å´Ë°®Á§∫„Åï„Çå„Åæ„Åô„ÄÇ
	/// </summary>
	public class EngineItemsFactory
	{
		/// <summary>
		/// Supplies the parameter structure and the flexible default configuration for each
		/// machine.
		/// </summary>
		private IEngineConfigurationManager _container;

		public EngineItemsFactory(IEngineConfigurationManager container)
		{
			_container = container;
		}

		/// <summary>
		/// Âçï‰ΩìÊ©üÂô®‰ΩøÁî®ÊÉÖÂ†±„ÇíÁî®„ÅÑ„ÅüEngineÊÉÖÂ†±„ÅÆÊßãÁØâ
		/// </summary>
		/// <param name="machine">machine type</param>
		/// <returns>EngineItems</returns>
		public EngineItems Create(MachineType machine, MachineModel model, Destination destination)
		{
			// Both lookups run before the switch, so an unsupported machine type reaches the
			// container first and only then throws NotSupportedException.
			EngineStructure structure = _container.GetEngineParamsStructure(machine);
			IFlexibleDefaultValueConfiguration flexibleDefaultConfig = _container.GetFlexibleDefalutValueConfiguration(machine, model, destination);

			switch (machine)
			{
				// C2 and P2 share one item class, as do C3 and P3; each class fixes its own engine
				// data size.
				case MachineType.TaurusC2:
					return new TaurusC2P2EngineItems(structure.EngineParams, flexibleDefaultConfig);
				case MachineType.TaurusP2:
					return new TaurusC2P2EngineItems(structure.EngineParams, flexibleDefaultConfig);
				case MachineType.TaurusC3:
					return new TaurusC3P3EngineItems(structure.EngineParams, flexibleDefaultConfig);
				case MachineType.TaurusP3:
					return new TaurusC3P3EngineItems(structure.EngineParams, flexibleDefaultConfig);
				case MachineType.AndromedaP1:
					return new AndromedaP1EngineItems(structure.EngineParams, flexibleDefaultConfig);
				case MachineType.AndromedaP2:
					return new AndromedaP2EngineItems(structure.EngineParams, flexibleDefaultConfig);
				default:
					throw new NotSupportedException(string.Format("unsupported machine type [{0}]", machine));
			}

		}

		/// <summary>
		/// Âçò‰ΩìÊ©üÂô®‰ΩøÁî®ÊÉÖÂ†±„ÇíÁî®„ÅÑ„ÅüEngineÊÉÖÂ†±„ÅÆÊßãÁØâ
		/// </summary>
		/// <param name="machineSetting">Ê©üÁ®ÆÊÉÖÂ†±</param>
		/// <returns>EngineItems</returns>
		public EngineItems Create(MachineSetting machineSetting)
		{
			// Takes machine, model and destination from the setting, which must not be null.
			return Create(machineSetting.Machine, machineSetting.MachineModel, machineSetting.Destination);
		}
	}
}
namespace Com.Ralvirix.Obdavia.Model.Engine
{
	/// <summary>
	/// Process-wide cache of FlexibleDefaultValue objects, reached through GetInstance.
	/// </summary>
	internal class FlexibleDefaultValueFactory
	{
		private  static FlexibleDefaultValueFactory _instance = new FlexibleDefaultValueFactory() ;

		private Dictionary<Tuple<int, double>, FlexibleDefaultValue> _cacheValues = new Dictionary<Tuple<int, double>, FlexibleDefaultValue>();

		/// <summary>
		/// „Ç≥„É≥„Çπ„Éà„É©„ÇØ„Çø
		/// </summary>
		private FlexibleDefaultValueFactory()
		{
		}

		/// <summary>
		/// „Ç§„É≥„Çπ„Çø„É≥„ÇπÂèñÂæó
		/// </summary>
		/// <returns></returns>
		public static FlexibleDefaultValueFactory GetInstance()
		{
			return _instance;
		}

		/// <summary>
		/// Ê¨°„ÅÆÊù°‰ª∂„ÅÆFlexibleDefaultValue„ÇíÁîüÊàê
		/// </summary>
		/// <param name="itemId">item id</param>
		/// <param name="value">value</param>
		/// <returns>DefaultValueCondition</returns>
		public FlexibleDefaultValue Get(int itemId, double value)
		{
			// Keys combine item id and value and compare by their components, so (12, 3.5) built
			// twice finds one entry, while the same id with two different values yields two
			// entries.
			Tuple<int, double> key = Tuple.Create(itemId, value);
			if (!_cacheValues.ContainsKey(key))
			{
				_cacheValues[key] = new FlexibleDefaultValue(itemId, value);
			}
			return _cacheValues[key];
		}
	}
}
namespace Com.Ralvirix.Obdavia.Model.Engine
{
	/// <summary>
	/// Holds a weight code and a length as read-only values set at construction; the class defines
	/// no equality of its own.
	/// </summary>
	public class K4DefaultValueCondition : IDefaultValueCondition
	{
		/// <summary>
		/// ÂùêÈáè
		/// </summary>
		public PaperWeightCode Weight { get; private set; }

		/// <summary>
		/// Èï∑Â∞∫
		/// </summary>
		public double Length { get; private set; }

		/// <summary>
		/// ÊßãÈÄ†
		/// </summary>
		/// <param name="weight">ÂùêÈáèÁ®ÆÂà•</param>
		/// <param name="length">Á∏¶Èï∑</param>
		internal K4DefaultValueCondition(PaperWeightCode weight, double length)
		{
			Weight = weight;
			Length = length;
		}
	}
}
namespace Com.Ralvirix.Obdavia.Model.Engine
{
	/// <summary>
	/// C2/P2Á≥ª„ÅÆEngineItems
	/// </summary>
	public class TaurusC2P2EngineItems : EngineItems
	{
		/// <summary>
		/// C2/P2Áî®„ÅÆEngine„Éá„Éº„Çø„Çµ„Ç§„Ç∫
		/// </summary>
		public override int EngineDataSize
		{
			get
			{
				// Engine data for C2/P2 takes 200 bytes, and LoadFromEngineData pads shorter input
				// to this size; this layout sets up no item relations.
				return 200;
			}
		}

		/// <summary>
		/// C2/P2Á≥ª„ÅÆEngineItems
		/// </summary>
		/// <param name="parameters">C2/P2Áî®ÂçòÁã¨„Éë„É©„É°„Éº„ÇøSVS„ÉÅ„É£„Éº„Éà/„Ç≠„É£„É©„ÇØ„Çø„ÉÉ„ÉÅÈÉ®ÊÉÖÂ†±</param>
		/// <param name="defaultValueConfig">ÂãïÁöÑÊó¢ÂÆöÂÄ§ÊÉÖÂ†±</param>
		public TaurusC2P2EngineItems(IEnumerable<EngineParam> parameters, IFlexibleDefaultValueConfiguration defaultValueConfig)

			: base(parameters, defaultValueConfig)
		{
		}

		/// <summary>
		/// C2/P2Ê©üÂô®Âõ∫Êúâ„ÅÆEngineItemsË®≠ÂÆö
		/// </summary>
		protected override void SetDependencyRelations(MachineSetting machineSetting)
		{
		}
	}
}
namespace Com.Ralvirix.Obdavia.Model.Engine
{
	/// <summary>
	/// C3/P3Á≥ª„ÅÆEngineItems
	/// </summary>
	public class TaurusC3P3EngineItems : EngineItems
	{
		/// <summary>
		/// C3/P3Á≥ªÂõ∫Êúâ„Ç¢„Ç§„ÉÜ„É†„ÅÆÂÄ§Â§âÊõ¥ÊÉÖÂ†±
		/// </summary>
		private Dictionary<int, Action<double>> _changeRelatedItemMap = new Dictionary<int, Action<double>>();
		
		/// <summary>
		/// C3/P3Áî®„ÅÆEngine„Éá„Éº„Çø„Çµ„Ç§„Ç∫
		/// </summary>
		public override int EngineDataSize
		{
			get
			{
				// Engine data for C3/P3 takes 721 bytes, and LoadFromEngineData pads shorter input
				// to this size.
				return 721;
			}
		}

		/// <summary>
		/// C3/P3Á≥ª„ÅÆEngineItems
		/// </summary>
		/// <param name="parameters">C3/P3Áî®ÂçòÁã¨„Éë„É©„É°„Éº„ÇøSVS„ÉÅ„É£„Éº„Éà</param>
		/// <param name="defaultValueConfig">ÂãïÁöÑÊó¢ÂÆöÂÄ§ÊÉÖÂ†±</param>
		public TaurusC3P3EngineItems(IEnumerable<EngineParam> parameters, IFlexibleDefaultValueConfiguration defaultValueConfig)
			: base(parameters, defaultValueConfig)
		{
		}

		/// <summary>
		/// C3/P3Ê©üÂô®Âõ∫Êúâ„ÅÆEngineItemsË®≠ÂÆö
		/// </summary>
		protected override void SetDependencyRelations(MachineSetting machineSetting)
		{
			// The dictionary is copied before entries are added because a MemberwiseClone shares
			// this field with its original; the copy keeps existing entries while leaving the
			// original's map intact.
			_changeRelatedItemMap = new Dictionary<int, Action<double>>(_changeRelatedItemMap);
			// The item 23 relation is added only when a setting is given and
			// IsImagePositionAdjustmentSpecificationChange returns false for its SystemVersion;
			// the constructor and Clone pass null, so they skip it.
			if (machineSetting != null && !new ModelInfo.ModelInfoFactory().Create(machineSetting.Machine, machineSetting.MachineModel, "").IsImagePositionAdjustmentSpecificationChange(machineSetting.SystemVersion))
			{
				addChanageRelatedItemMap(23, item23_ChangeRelatedItems);
			}
			// These relations are always added, and each id must exist in the map, because GetItem
			// returns null for unknown ids and the action would then fail on it.
			addChanageRelatedItemMap(167, item167_ChangeRelatedItems);
			addChanageRelatedItemMap(210, item210_ChangeRelatedItems);
			addChanageRelatedItemMap(372, item372_ChangeRelatedItems);
			addChanageRelatedItemMap(423, item423_ChangeRelatedItems);
		}

		/// <summary>
		/// ÊåáÂÆöÈ†ÖÁõÆ„Å®„ÄÅÊåáÂÆöÈ†ÖÁõÆÂ§âÊõ¥ÊôÇ„Å´ÂÆüË°å„Åô„ÇãÂäπÊûú„Çí„Éû„ÉÉ„Éó„Å´ÊåÅ„Å§
		/// Ê©üÂô®Â§âÊõ¥ÊôÇ„ÅÆÂàùÊúüÂÄ§ÊäïÂÖ•Ê≥ïÊúâÂäπÂåñ/ÁÑ°ÂäπÂåñÂà∂Âæ°
		/// </summary>
		private void addChanageRelatedItemMap(int itemId, Action<double> action)
		{
			// The action runs once with the item's current Value so the related items' enabled
			// state matches before any change event arrives; removing the handler before adding it
			// keeps one subscription when setup repeats.
			EngineItem baseItem = GetItem(itemId);
			action(baseItem.Value);
			_changeRelatedItemMap[itemId] = action;
			baseItem.PropertyChanged -= item_PropertyChanged;
			baseItem.PropertyChanged += item_PropertyChanged;
		}

		/// <summary>
		/// Ê©üÂô®Â§âÊõ¥ÊôÇ„ÅÆÂàùÊúüÂÄ§ÊäïÂÖ•Ê≥ïÊúâÂäπÂåñ/ÁÑ°ÂäπÂåñÊ§úÁü•„ÇíÈñã„ÅÑGrant„Åó„Åüitem„Å´Âà∂Âæ°„ÇíÂßîË≠≤
		/// </summary>
		/// <param name="sender">Ê§úÁü•ÂêëÈÅ§</param>
		/// <param name="e">Ê§úÁü•ÊîπÊÇîÂºïÊï∞</param>
		private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			EngineItem item = sender as EngineItem;
			// Only Value changes matter; notifications for other properties such as IsEnabled or
			// DefaultValue are ignored.
			if (item == null || e.PropertyName != "Value")
			{
				return;
			}

			if (_changeRelatedItemMap.ContainsKey(item.Id))
			{
				_changeRelatedItemMap[item.Id](item.Value);
			}
		}

		private void item23_ChangeRelatedItems(double item23Value)
		{
			foreach (var id in getNums(25, 36))
			{
				// A nonzero item 23 enables items 25 through 36, twelve items in all; zero
				// disables them.
				GetItem(id).IsEnabled = item23Value != 0;
			}
		}

		private void item167_ChangeRelatedItems(double item167Value)
		{
			foreach (var id in getNums(153, 166))
			{
				// Only the exact value 1 enables the two blocks 153–166 and 168–181, leaving item
				// 167 itself out; 0 or 2 disables both blocks.
				GetItem(id).IsEnabled = item167Value == 1;
			}
			
			foreach (var id in getNums(168, 181))
			{
				GetItem(id).IsEnabled = item167Value == 1;
			}
		}

		private void item210_ChangeRelatedItems(double item210Value)
		{
			foreach (var id in getNums(211, 214))
			{
				// A nonzero item 210 enables items 211 to 214; zero disables them.
				GetItem(id).IsEnabled = item210Value != 0;
			}
		}

		private void item372_ChangeRelatedItems(double item372Value)
		{
			// Value 1 enables only item 373, value 2 enables only item 374, and any other value
			// disables both.
			GetItem(373).IsEnabled = item372Value == 1;
			GetItem(374).IsEnabled = item372Value == 2;
		}

		private void item423_ChangeRelatedItems(double item423Value)
		{
			//425 - 426
			foreach (var id in getNums(425, 426))
			{
				// A nonzero item 423 enables items 425 and 426; item 424 is not part of this
				// range.
				GetItem(id).IsEnabled = item423Value != 0;
			}
		}

		/// <summary>
		/// ÁØÑÂõ≤ÊåáÁ§∫„Åß„ÅÆÊñ≠ÂçäÊüÅÂé®Âà∂Â∑Æ
		/// </summary>
		/// <param name="start">ÊóÅÁÇ∫</param>
		/// <param name="end">ÁµÇÁÇÅ</param>
		private IEnumerable<int> getNums(int start, int end)
		{
			// Both bounds are inclusive, e.g. (211, 214) yields 211, 212, 213 and 214.
			for (int i = start; i <= end; i++)
			{
				yield return i;
			}
		}
	}
}
