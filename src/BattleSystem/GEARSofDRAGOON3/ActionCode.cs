/*
 * Defines four tag types, for action, status, script and result, that turn their public fields
 * into a list of option strings and back, sharing the inherited _options list and the Load/Save
 * pair from OptionDecoder. Each Encode clears _options, puts a tag word first, adds "key=value"
 * entries or bare flag words, and returns what Save makes of the array. Each Decode passes the
 * incoming tokens to Load and then walks _options, matching keys with Contains in a fixed if/else
 * order so that the first matching branch wins. List values are joined with '/', and result rows
 * nest a second level using ';' and '@'. Optional values are written only when they differ from an
 * unset marker (-1, 0, an empty list or an empty string), so anything absent on decode keeps the
 * constructor default. Decode appends to lists rather than replacing them, so it expects a fresh
 * instance.
 */
using System.Collections.Generic;
using System;



namespace BattleSystem.GEARSofDRAGOON3
{

    /// <summary>
    /// 行動コード
    /// </summary>
    public class ActionCode : OptionDecoder
    {
        /// <summary>
        /// Written as "index=" on every Encode and read back as a string. The Decode test for
        /// "index" is case-sensitive, so "reinforcementsUnitIndex", with its capital I, never falls
        /// into it.
        /// </summary>
        public string index;        // 行動設定先のキャラインデックス
        public int panelNumber;     // 行動設定先のキャラのパネル位置
        public int side;            // キャラの意味軸設定数値
        public int relative;        // キャラの相対設定数値
        public int hierarchy;       // キャラの階層設定数値
        /// <summary>
        /// Encode and Decode in this class never read or write this field, and Set does not copy
        /// it, so it lives only on the instance where it was assigned.
        /// </summary>
        public int absoluteHierarchy;// キャラの真階層設定数値
        public int type;            // 行動番号
        /// <summary>
        /// Always written, even when null. In that case the entry is "category=", and Decode reads
        /// it back as an empty string.
        /// </summary>
        public string category;     // カテゴリIDコード
        public int attack;          // キャラが攻撃する番号
        public List<string> effect; // マップ効果
        public bool active;         // マップ効果を発動する
        public bool lack;           // ボイス中のキャラを含めて行動決定する
        public bool unaction;       // 行動をBGMに合わせずに決定する
        public bool canEscape;      // 逃走可能
        public bool nonEscape;      // 逃走不能
        public string name;         // 行動したキャラ名
        public string face;         // 行動したキャラの画像情報
        /// <summary>
        /// The constructor sets -1 here, meaning no color. Only values above -1 are written.
        /// </summary>
        public int color;           // 画像色変化 [0-7]
        public string metamorphosis; // キャラ変身 他のエアリンデックスIDを入れる
        public int local;           // ローカルプレイヤーかどうかのフラグ
        /// <summary>
        /// The constructor sets -1 here, so Encode leaves this out until an index of 0 or more is
        /// assigned.
        /// </summary>
        public int hit;             // 本来攻撃対象だったBFindex（命中判定に使う）
        /// <summary>
        /// Written and read under the key "damegeMode". Encode and Decode must keep that exact
        /// spelling or the value is dropped on decode.
        /// </summary>
        public string damageMode = ""; // ダメージの適用タイミング
        public int viewMode = -1;      // ステータスフェイスを優先的に更新するか
        /// <summary>
        /// -1 means no unit. Only values above -1 are encoded.
        /// </summary>
        public int reinforcementsUnitIndex;// 援軍が使う挙動ユニットデータインデックス
        /// <summary>
        /// Set assigns this list by reference, so after Set a Decode that appends into the copy
        /// also grows the source object's list.
        /// </summary>
        public List<string> main;   // ダメージ部位情報コード
        public string heal;         // 命中時に即時発生する回復情報
        public List<string> recovery; // 命中時に即時発生する回復情報の状態(回復幅がfloat)
        public string extra;        // 命中時に即時発生するそらにぃ計算式
        public string additional;   // 命中時に即時発生するそらにぃ追加出力計算式
        /// <summary>
        /// Encode writes attribute only while this list is non-empty as well.
        /// </summary>
        public List<string> sub;    // ダメージ部位情報コード配列
        public int combo;           // コンボ情報
        public List<int> attribute; // ダメージの属性情報
        /// <summary>
        /// Travels under the key "special", not "sp". Each value goes through float ToString and
        /// float.Parse, and both use the current culture.
        /// </summary>
        public List<float> sp;      // ダメージのSP情報
        public bool limit = false;  // リミットゲージ表示フラグ
        public List<int> target;    // 対象位置
        public int maxParticle;     // パーティクルの発生上限数
        /// <summary>
        /// -1 means unset, and values from 0 upward are written. scope follows the same rule.
        /// </summary>
        public int range = -1;      // 攻撃範囲（やPDジェムの効果範囲）
        public int scope = -1;      // 影響範囲（やPDジェムの影響範囲）
        public bool protect = false;// パネル防衛有効状態
        /// <summary>
        /// Encode writes "particle=fx@" followed by this value. Decode stores everything after '='
        /// unchanged, so a decoded object holds the name with the fx@ prefix.
        /// </summary>
        public string particle;     // パーティクル名
        /// <summary>
        /// Encode adds an "effectaudio/" prefix. As with particle, Decode keeps that prefix in the
        /// field.
        /// </summary>
        public string sound;        // サウンド名
        public List<string> panels; // パネル情報
        public string voice;        // 再生するボイス名
        public string life;         // 体力減少演出模様
        public bool cutin;          // カットインのロックをかける
        /// <summary>
        /// Written only when positive.
        /// </summary>
        public int chainBonus;      // アイテム名前の上書きレベル
        /// <summary>
        /// Travels under the key "selfExplosion".
        /// </summary>
        public bool selfExp;          // 自爆フラグ（MOVE学習先部位に表示される
        public List<string> ailment = new List<string>(); // 状態異常
        /// <summary>
        /// Encode writes this value unconditionally, so every encoded action carries a "delay="
        /// entry, even when the value is 0.
        /// </summary>
        public float delay = 0;     // 行動ごとのインターバル
        public bool off = false;    // 有効状態で送る
        public bool critical;       // クリティカルが出たか
        public bool weakness;       // ウィークネスが出たか
        public bool tribeStrike;    // 種族特攻が出たか
        public bool sizeStrike;     // サイズ用効果
        public bool overall;        // 回復

        /// <summary>
        /// 行動コード
        /// </summary>
        public ActionCode()
        {
            // 再コード化
            range = -1;
            // Sets the unset markers that Encode tests against: -1 for range, scope, color, hit,
            // viewMode and reinforcementsUnitIndex. Every list field gets an empty instance, so
            // Encode's Count checks and Decode's Add calls never meet null.
            scope = -1;
            protect = false;
            effect = new List<string>() { };
            target = new List<int>() { };
            panels = new List<string>();
            reinforcementsUnitIndex = -1;
            main = new List<string>() { };
            recovery = new List<string>() { };
            sub = new List<string>() { };
            attribute = new List<int>() { };
            sp = new List<float>() { };
            damageMode = "";
            viewMode = -1;
            cutin = false;
            ailment = new List<string>();
            delay = 0f;
            color = -1;
            hit = -1;
            off = false;
        }

        //複製
        public ActionCode(ActionCode dat) : this()
        {
            // this() runs first, so any field that Set does not copy keeps its constructor default
            // rather than a language zero.
            Set(dat);
        }


        /// <summary>
        /// 複製
        /// </summary>
        /// <param name="dat"></param>
        public void Set(ActionCode dat)
        {
            // Copies only type, local, main, recovery, sub, sp, range, scope, target, panels,
            // damageMode, viewMode, cutin and ailment. Other fields, such as index, name and the
            // hit flags, are left as they were. main, recovery, sub and sp are assigned by
            // reference, so both objects share those lists afterward.
            type = dat.type;
            local = dat.local;
            main = dat.main;
            recovery = dat.recovery;
            sub = dat.sub;
            sp = dat.sp;
            range = dat.range;
            scope = dat.scope;
            // Unlike the lists above, target, panels and ailment go through DataSetDef.ListCopy
            // instead of plain assignment.
            target = DataSetDef.ListCopy(dat.target);
            panels = DataSetDef.ListCopy(dat.panels);
            damageMode = dat.damageMode;
            viewMode = dat.viewMode;
            cutin = dat.cutin;
            ailment = DataSetDef.ListCopy(dat.ailment);
        }



        /// <summary>
        /// オプションリストを生成する
        /// </summary>
        /// <returns></returns>
        public string Encode()
        {
            // Clearing first keeps entries from an earlier call out of the output. The "action"
            // word then goes in ahead of every key.
            _options.Clear();
            _options.Add("action");
            // These nine keys (index through category) are written every time, even when zero.
            // Every entry after category is optional.
            _options.Add(string.Format("index={0}", index));
            _options.Add(string.Format("panelNumber={0}", panelNumber));
            _options.Add(string.Format("side={0}", side));
            _options.Add(string.Format("relative={0}", relative));
            _options.Add(string.Format("hierarchy={0}", hierarchy));
            _options.Add(string.Format("type={0}", type));
            _options.Add(string.Format("attack={0}", attack));
            _options.Add(string.Format("local={0}", local));
            _options.Add("category=" + category);

            // Text values pass through IsEmpty, so only non-empty strings produce an entry.
            if (!name.IsEmpty()) { _options.Add(string.Format("name={0}", name)); }
            if (!face.IsEmpty()) { _options.Add(string.Format("face={0}", face)); }
            if (!metamorphosis.IsEmpty()) { _options.Add(string.Format("metamorphosis={0}", metamorphosis)); }
            // color, viewMode and hit share -1 as the unset marker and are written from 0 upward.
            if (color > -1) { _options.Add(string.Format("color={0}", color)); }
            if (!damageMode.IsEmpty()) _options.Add(string.Format("damegeMode={0}", damageMode));
            if (viewMode > -1) _options.Add(string.Format("viewMode={0}", viewMode));
            if (hit > -1) { _options.Add(string.Format("hit={0}", hit)); }
            if (maxParticle > 0) { _options.Add("maxParticle=" + maxParticle.ToString()); }
            // Lists are joined with '/'. For example, effect ["a","b"] becomes "effect=a/b".
            // Decode splits on the same character, so no element may contain '/'.
            if (0 < effect.Count) { _options.Add("effect=" + string.Join("/", effect.ConvertAll((string a) => { return a; }).ToArray())); }
            if (0 <= range) { _options.Add("range=" + range.ToString()); }
            if (0 <= scope) { _options.Add("scope=" + scope.ToString()); }
            // Bare flags carry no '='. Decode sets the matching bool to true just because the word
            // is present.
            if (protect) { _options.Add("protect"); }
            if (active) { _options.Add("active"); }
            if (lack) { _options.Add("lack"); }
            if (unaction) { _options.Add("unaction"); }
            if (nonEscape) { _options.Add("nonEscape"); }
            if (canEscape) { _options.Add("canEscape"); }
            if (chainBonus > 0) { _options.Add("chainBonus=" + chainBonus.ToString()); }
            if (reinforcementsUnitIndex > -1) { _options.Add("reinforcementsUnitIndex=" + reinforcementsUnitIndex.ToString()); }
            if (0 < main.Count) { _options.Add(string.Format("main={0}", string.Join("/", main.ConvertAll((string a) => { return a.ToString(); }).ToArray()))); }
            if (0 < recovery.Count) { _options.Add(string.Format("recovery={0}", string.Join("/", recovery.ConvertAll(a => a.ToString()).ToArray()))); }
            if (0 < sub.Count) { _options.Add(string.Format("sub={0}", string.Join("/", sub.ConvertAll(a => a.ToString()).ToArray()))); }
            if (!heal.IsEmpty()) { _options.Add("heal=" + heal); }
            if (!extra.IsEmpty()) { _options.Add(string.Format("extra={0}", extra)); }
            if (!additional.IsEmpty()) { _options.Add(string.Format("additional={0}", additional)); }
            if (0 < combo) { _options.Add(string.Format("combo={0}", combo)); }
            // attribute is skipped whenever sub is empty, even if attribute itself has entries.
            if (0 < attribute.Count && 0 < sub.Count) { _options.Add(string.Format("attribute={0}", string.Join("/", attribute.ConvertAll(a => a.ToString()).ToArray()))); }
            if (0 < sp.Count) { _options.Add(string.Format("special={0}", string.Join("/", sp.ConvertAll(a => a.ToString()).ToArray()))); }
            if (0 < target.Count) { _options.Add(string.Format("target={0}", string.Join("/", target.ConvertAll(a => a.ToString()).ToArray()))); }
            // particle and sound get a fixed prefix in front of the stored name.
            if (!particle.IsEmpty()) { _options.Add(string.Format("particle=fx@{0}", particle)); }
            if (!sound.IsEmpty()) { _options.Add(string.Format("sound=effectaudio/{0}", sound)); }
            if (0 < panels.Count) { _options.Add(string.Format("panels={0}", string.Join("/", panels.ConvertAll((string a) => { return a.ToString(); }).ToArray()))); }
            if (!voice.IsEmpty()) { _options.Add(string.Format("voice={0}", voice)); }
            if (!life.IsEmpty()) { _options.Add(string.Format("life={0}", life)); }
            if (0 < ailment.Count) { _options.Add(string.Format("ailment={0}", string.Join("/", ailment.ToArray()))); }
            if (cutin) { _options.Add("cutin"); }
            if (limit) { _options.Add("limit"); }
            if (selfExp) { _options.Add("selfExplosion"); }
            // For example, 0.5 becomes "delay=0.5" under a culture that uses '.' as its decimal
            // mark.
            _options.Add("delay=" + delay.ToString());
            if (off) { _options.Add("off"); }
            if (critical) { _options.Add("critical"); }
            if (weakness) { _options.Add("weakness"); }
            if (tribeStrike) { _options.Add("tribeStrike"); }
            if (sizeStrike) { _options.Add("sizeStrike"); }
            if (overall) { _options.Add("overall"); }
            // Hands the finished token array to the inherited Save, and returns its string.
            return Save(_options.ToArray());
        }


        /// <summary>
        /// オプションリストから値を代入する
        /// </summary>
        /// <returns></returns>
        public void Decode(string[] _tag)
        {
            // Load receives the raw tokens, and the loop below reads _options. cutin is reset
            // first so that a missing "cutin" word clears it. The other flags keep whatever value
            // the object already had.
            Load(_tag);
            cutin = false;
            foreach (string _s in _options)
            {
                if (_s != null)
                {
                    string[] str = _s.Split('=');

                    // Keys are tested with Contains in this order, and the first hit wins. A new
                    // key whose name contains an earlier key must therefore go above it. Matching
                    // is case-sensitive, so "maxParticle" does not hit "particle". In branches
                    // that read str[1], a token without '=' throws IndexOutOfRangeException, and a
                    // malformed number makes int.Parse or float.Parse throw. Only the text between
                    // the first and second '=' is kept. The leading "action" word matches no
                    // branch and is passed over.
                    if (str[0].Contains("index")) { index = str[1]; }
                    else if (str[0].Contains("side")) { side = int.Parse(str[1]); }
                    else if (str[0].Contains("relative")) { relative = int.Parse(str[1]); }
                    else if (str[0].Contains("hierarchy")) { hierarchy = int.Parse(str[1]); }
                    else if (str[0].Contains("type")) { type = int.Parse(str[1]); }
                    else if (str[0].Contains("attack")) { attack = int.Parse(str[1]); }
                    else if (str[0].Contains("category")) { category = str[1]; }
                    else if (str[0].Contains("panelNumber")) { panelNumber = int.Parse(str[1]); }
                    else if (str[0].Contains("local")) { local = int.Parse(str[1]); }
                    else if (str[0].Contains("hit")) { hit = int.Parse(str[1]); }
                    else if (str[0].Contains("name")) { name = str[1]; }
                    else if (str[0].Contains("face")) { face = str[1]; }
                    else if (str[0].Contains("metamorphosis")) { metamorphosis = str[1]; }
                    else if (str[0].Contains("color")) { color = int.Parse(str[1]); }
                    else if (str[0].Contains("range")) { range = int.Parse(str[1]); }
                    else if (str[0].Contains("scope")) { scope = int.Parse(str[1]); }
                    else if (str[0].Contains("protect")) { protect = true; }
                    else if (str[0].Contains("active")) { active = true; }
                    else if (str[0].Contains("lack")) { lack = true; }
                    else if (str[0].Contains("unaction")) { unaction = true; }
                    else if (str[0].Contains("canEscape")) { canEscape = true; }
                    else if (str[0].Contains("nonEscape")) { nonEscape = true; }
                    else if (str[0].Contains("chainBonus")) { chainBonus = int.Parse(str[1]); }
                    else if (str[0].Contains("damegeMode")) { damageMode = str[1]; }
                    else if (str[0].Contains("viewMode")) { viewMode = int.Parse(str[1]); }
                    else if (str[0].Contains("reinforcementsUnitIndex")) { reinforcementsUnitIndex = int.Parse(str[1]); }
                    else if (str[0].Contains("attribute")) { foreach (string _ss in str[1].Split('/')) { attribute.Add(int.Parse(_ss)); } }
                    else if (str[0].Contains("main")) { foreach (string _ss in str[1].Split('/')) { main.Add(_ss); } }
                    else if (str[0].Contains("sub")) { foreach (string _ss in str[1].Split('/')) { sub.Add(_ss); } }
                    else if (str[0].Contains("recovery")) { foreach (string _ss in str[1].Split('/')) { recovery.Add(_ss); } }
                    else if (str[0].Contains("heal")) { heal = str[1]; }
                    else if (str[0].Contains("extra")) { extra = str[1]; }
                    else if (str[0].Contains("additional")) { additional = str[1]; }
                    else if (str[0].Contains("combo")) { combo = int.Parse(str[1]); }
                    else if (str[0].Contains("special")) { foreach (string _ss in str[1].Split('/')) { sp.Add(float.Parse(_ss)); } }
                    else if (str[0].Contains("target")) { foreach (string _ss in str[1].Split('/')) { target.Add(int.Parse(_ss)); } }
                    else if (str[0].Contains("particle")) { particle = str[1]; }
                    else if (str[0].Contains("sound")) { sound = str[1]; }
                    else if (str[0].Contains("panels")) { foreach (string _ss in str[1].Split('/')) { panels.Add(_ss); } }
                    else if (str[0].Contains("effect")) { foreach (string _ss in str[1].Split('/')) { effect.Add(_ss); } }
                    else if (str[0].Contains("voice")) { voice = str[1]; }
                    else if (str[0].Contains("life")) { life = str[1]; }
                    else if (str[0].Contains("cutin")) { cutin = true; }
                    else if (str[0].Contains("limit")) { limit = true; }
                    else if (str[0].Contains("selfExplosion")) { selfExp = true; }
                    else if (str[0].Contains("maxParticle")) { maxParticle = int.Parse(str[1]); }
                    else if (str[0].Contains("delay")) { delay = float.Parse(str[1]); }
                    else if (str[0].Contains("overall")) { overall = true; }
                    else if (str[0].Contains("critical")) { critical = true; }
                    else if (str[0].Contains("weakness")) { weakness = true; }
                    else if (str[0].Contains("tribeStrike")) { tribeStrike = true; }
                    else if (str[0].Contains("sizeStrike")) { sizeStrike = true; }
                    else if (str[0].Contains("off")) { off = true; }
                    else if (str[0].Contains("ailment")) { foreach (string _ss in str[1].Split('/')) { ailment.Add(_ss); } }
                }
            }
        }
    }
    /** ステータスコード */
    public class StatusCode : OptionDecoder
    {
        public int side;            // キャラの意味軸設定数値
        public int hierarchy;       // キャラの階層設定数値
        public int absoluteHierarchy;// キャラの真階層設定数値
        /// <summary>
        /// Filled and written as a plain integer under the key "num".
        /// </summary>
        public int num;             // キャラ1用はデータインデックス2用は数値
        public List<int> hp;        // キャラのHPステータス
        public List<int> mp;        // キャラのMPステータス
        public int combo;           // キャラのコンボ回数
        public int barrier;         // キャラの攻撃受付回数
        public int maxParticle;     // パーティクルの発生上限数
        public int proficiency;     // キャラの習熟度
        public List<int> lp;         // キャラのLPステータス
        public List<int> recovery;  // 回復
        /// <summary>
        /// Unlike ActionCode, this has no -1 default. It starts at 0, so Encode writes "hit=0"
        /// unless a negative value is set.
        /// </summary>
        public int hit;             // 命中対象のBFindex
        public bool target = false; // 行動の敵対象表示
        public List<int> status;    // 出現フェイスプリセット番号
        public List<string> ailment;// 状態異常
        public string life;         // 体力減少演出模様
        public bool cutin;          // カットインのロックをかける
        /// <summary>
        /// The first two entries also build the "file" entry in Encode.
        /// </summary>
        public List<int> face;      // 顔画像の表示指定オーダー
        /// <summary>
        /// Only Decode fills this field. Encode never writes it and derives its "file" entry from
        /// face instead.
        /// </summary>
        public string file;         // 発動時の顔画像上書き
        public string pattern;      // 顔画像の表示パターン
        public bool marker = false; // バトルマーカー
        public bool enable = false; // モーダルエネーブル化キャンセル
        public bool only = false;   // コンボマーキング変更
        public string voice;        // 再生するボイス名

        /// <summary>
        /// Lists start empty, so Encode's Count checks and Decode's Add calls need no null checks.
        /// Numbers and strings keep the language defaults, 0 and null.
        /// </summary>
        public StatusCode()
        {
            hp = new List<int>() { };
            mp = new List<int>() { };
            lp = new List<int>() { };
            recovery = new List<int>() { };
            status = new List<int>() { };
            ailment = new List<string>();
            face = new List<int>() { };
        }


        /// <summary>
        /// オプションリストを生成する
        /// </summary>
        /// <returns></returns>
        public string Encode()
        {
            // Same layout as the action encoder: the "status" word first, then five values written
            // every time, then the optional entries.
            _options.Clear();
            _options.Add("status");
            _options.Add(string.Format("side={0}", side));
            _options.Add(string.Format("hierarchy={0}", hierarchy));
            _options.Add(string.Format("absoluteHierarchy={0}", absoluteHierarchy));
            _options.Add(string.Format("num={0}", num));
            _options.Add(string.Format("proficiency={0}", proficiency));
            // Integer lists are joined with '/'. For example, hp [120,300] becomes "hp=120/300".
            if (0 < status.Count) { _options.Add(string.Format("status={0}", string.Join("/", status.ConvertAll(a => a.ToString()).ToArray()))); }
            if (0 < hp.Count) { _options.Add(string.Format("hp={0}", string.Join("/", hp.ConvertAll(a => a.ToString()).ToArray()))); }
            if (0 < mp.Count) { _options.Add(string.Format("mp={0}", string.Join("/", mp.ConvertAll(a => a.ToString()).ToArray()))); }
            if (0 < lp.Count) { _options.Add(string.Format("lp={0}", string.Join("/", lp.ConvertAll(a => a.ToString()).ToArray()))); }
            // Written for 0 and above, so the default 0 is always included.
            if (0 <= hit) { _options.Add(string.Format("hit={0}", hit)); }
            if (0 < combo) { _options.Add(string.Format("combo={0}", combo)); }
            if (0 < barrier) { _options.Add(string.Format("barrier={0}", barrier)); }
            if (maxParticle > 0) { _options.Add("maxParticle=" + maxParticle.ToString()); }
            if (0 < recovery.Count) { _options.Add(string.Format("recovery={0}", string.Join("/", recovery.ConvertAll(a => a.ToString()).ToArray()))); }
            if (0 < ailment.Count) { _options.Add(string.Format("ailment={0}", string.Join("/", ailment.ToArray()))); }
            if (0 < face.Count) _options.Add(string.Format("face={0}", string.Join("/", face.ConvertAll((int a) => { return a.ToString(); }).ToArray())));
            // With at least two face entries, a file path is built from the first two, padded to
            // four and two digits. For example, face [12,3] gives "face=12/3" and
            // "file=faces@bf_0012:E03". The path holds ':' and '@' but no '=', so it survives
            // Decode's split.
            if (1 < face.Count) _options.Add(string.Format("file=faces@bf_{0}:E{1}", face[0].ToString("0000"), face[1].ToString("00")));
            if (!pattern.IsEmpty()) _options.Add(string.Format("pattern={0}", pattern));
            if (!life.IsEmpty()) { _options.Add("life=" + life); }
            if (cutin) { _options.Add("cutin"); }
            if (target) { _options.Add("target"); }
            if (marker) { _options.Add("marker"); }
            if (enable) { _options.Add("enable"); }
            if (only) { _options.Add("only"); }
            if (!voice.IsEmpty()) { _options.Add("voice=" + voice); }
            // Returns the inherited Save of the finished token array.
            return Save(_options.ToArray());
        }

        /// <summary>
        /// オプションリストから値を代入する
        /// </summary>
        /// <returns></returns>
        public void Decode(string[] _tag)
        {
            // Follows the same rules as the action decoder: cutin is reset, keys match by Contains
            // with the first hit winning, and lists are appended.
            Load(_tag);
            cutin = false;
            foreach (string _s in _options)
            {
                if (_s != null)
                {
                    string[] str = _s.Split('=');

                    // "hierarchy" is tested before "absoluteHierarchy". The longer key has a
                    // capital H, so it does not fall into the shorter key's branch.
                    if (str[0].Contains("side")) { side = int.Parse(str[1]); }
                    else if (str[0].Contains("hierarchy")) { hierarchy = int.Parse(str[1]); }
                    else if (str[0].Contains("absoluteHierarchy")) { absoluteHierarchy = int.Parse(str[1]); }
                    else if (str[0].Contains("num")) { num = int.Parse(str[1]); }
                    else if (str[0].Contains("proficiency")) { proficiency = int.Parse(str[1]); }
                    else if (str[0].Contains("hp")) { foreach (string _ss in str[1].Split('/')) { hp.Add(int.Parse(_ss)); } }
                    else if (str[0].Contains("mp")) { foreach (string _ss in str[1].Split('/')) { mp.Add(int.Parse(_ss)); } }
                    else if (str[0].Contains("lp")) { foreach (string _ss in str[1].Split('/')) { lp.Add(int.Parse(_ss)); } }
                    else if (str[0].Contains("hit")) { hit = int.Parse(str[1]); }
                    else if (str[0].Contains("combo")) { combo = int.Parse(str[1]); }
                    else if (str[0].Contains("barrier")) { barrier = int.Parse(str[1]); }
                    else if (str[0].Contains("maxParticle")) { maxParticle = int.Parse(str[1]); }
                    else if (str[0].Contains("recovery")) { foreach (string _ss in str[1].Split('/')) { recovery.Add(int.Parse(_ss)); } }
                    else if (str[0].Contains("status")) { foreach (string _ss in str[1].Split('/')) { status.Add(int.Parse(_ss)); } }
                    else if (str[0].Contains("ailment")) { foreach (string _ss in str[1].Split('/')) { ailment.Add(_ss); } }
                    else if (str[0].Contains("face")) { foreach (string _ss in str[1].Split('/')) { face.Add(int.Parse(_ss)); } }
                    else if (str[0].Contains("file")) { file = str[1]; }
                    else if (str[0].Contains("pattern")) { pattern = str[1]; }
                    else if (str[0].Contains("life")) { life = str[1]; }
                    else if (str[0].Contains("cutin")) { cutin = true; }
                    else if (str[0].Contains("marker")) { marker = true; }
                    else if (str[0].Contains("target")) { target = true; }
                    else if (str[0].Contains("enable")) { enable = true; }
                    else if (str[0].Contains("only")) { only = true; }
                    else if (str[0].Contains("voice")) { voice = str[1]; }
                }
            }
        }
    }


    /// <summary>
    /// Holds one line of dialogue: which side speaks, the speaker, a face image, a voice and the
    /// text. It travels as a "script" token list.
    /// </summary>
    public class ScriptCode : OptionDecoder
    {
        /// <summary>
        /// The constructor default of 2 means unset, and only 0 or 1 is written.
        /// </summary>
        public int side;        // 行動設定先のキャラの位置(0左 1右)
        public string name;     // 発言者
        public string image;    // 発言時の顔画像指定
        public string voice;    // 発言時の再生ボイス
        public string lines;    // 発言内容
        /// <summary>
        /// Set from the presence of the "end" key. Any value attached to the key is ignored.
        /// </summary>
        public bool end;        // 次のスクリプトが終了する

        /// <summary>
        /// 汎用スクリプトコード
        /// </summary>
        public ScriptCode()
        {
            // Encode compares these fields with "", so they start as "" to stay out of the output
            // until assigned. A null would fail that comparison and be written as an empty entry.
            side = 2;
            name = "";
            image = "";
            voice = "";
            end = false;
        }


        /// <summary>
        /// オプションリストを生成する
        /// </summary>
        /// <returns></returns>
        public string Encode()
        {
            _options.Clear();
            _options.Add("script");
            if (side < 2) { _options.Add(string.Format("side={0}", side)); }
            if (name != "") { _options.Add(string.Format("name={0}", name)); }
            // The image id appears twice in the template. For example, "07" gives
            // "image=unitresource@bfs07:bf07", and Decode keeps that whole expanded string.
            if (image != "") { _options.Add(string.Format("image=unitresource@bfs{0}:bf{0}", image)); }
            if (voice != "") { _options.Add(string.Format("voice={0}", voice)); }
            // Writes "end=True". Decode treats the key as a flag and does not read the value.
            if (end) { _options.Add(string.Format("end={0}", end)); }
            // lines is always written last, even when null. A null gives "lines=".
            _options.Add(string.Format("lines={0}", lines));
            return Save(_options.ToArray());
        }

        /// <summary>
        /// Splits one string on spaces before decoding. A space inside any value therefore breaks
        /// that value into separate tokens.
        /// </summary>
        public void Decode(string _tag) { Decode(_tag.Split(' ')); }

        /// <summary>
        /// オプションリストから値を代入する
        /// </summary>
        /// <returns></returns>
        public void Decode(string[] _tag)
        {
            // end is reset so that a token list without it clears the flag. The other fields keep
            // their prior values.
            Load(_tag);
            end = false;
            foreach (string _s in _options)
            {
                if (_s != null)
                {
                    string[] str = _s.Split('=');

                    // The six keys tested here do not contain one another, so their order does not
                    // change which branch matches.
                    if (str[0].Contains("side")) { side = int.Parse(str[1]); }
                    else if (str[0].Contains("name")) { name = str[1]; }
                    else if (str[0].Contains("image")) { image = str[1]; }
                    else if (str[0].Contains("voice")) { voice = str[1]; }
                    else if (str[0].Contains("lines")) { lines = str[1]; }
                    else if (str[0].Contains("end")) { end = true; }
                }
            }
        }
    }


    /// <summary>
    /// 結果表示
    /// </summary>
    public class ResultCode : OptionDecoder
    {
        public string image;        // 表示画像
        public string voice;        // ボイス
        /// <summary>
        /// Each entry is flattened by ResultUnitDatas.Join and rebuilt by ResultUnitDatas.Split.
        /// </summary>
        public List<ResultUnitDatas> units;
        public int gold;
        public int ether;
        public int guildExp;

        public List<ResultTreasureDatas> treasure;

        public ResultCode()
        {
            // Both lists start empty, so Decode can append parsed rows straight away.
            units = new List<ResultUnitDatas>();
            treasure = new List<ResultTreasureDatas>();
        }


        /// <summary>
        /// オプションリストを生成する
        /// </summary>
        /// <returns></returns>
        public string Encode()
        {
            // The "result" word comes first. image, voice, units, gold, guildExp and ether are
            // written every time, and treasure only when it has rows. Rows are separated by '/',
            // fields within a row by ';', and number lists within a unit by '@'.
            _options.Clear();
            _options.Add("result");
            _options.Add(string.Format("image={0}", image));
            _options.Add(string.Format("voice={0}", voice));
            // Decode expects at least one unit here. An empty list encodes as "units=", and the
            // single empty piece it yields would reach int.Parse inside ResultUnitDatas.Split.
            _options.Add(string.Format("units={0}", string.Join("/", units.ConvertAll(a => a.Join()).ToArray())));
            _options.Add(string.Format("gold={0}", gold));
            _options.Add(string.Format("guildExp={0}", guildExp));
            _options.Add(string.Format("ether={0}", ether));
            if (0 < treasure.Count) { _options.Add(string.Format("treasure={0}", string.Join("/", treasure.ConvertAll(a => a.Join()).ToArray()))); }
            return Save(_options.ToArray());
        }

        /// <summary>
        /// オプションリストから値を代入する
        /// </summary>
        /// <returns></returns>
        public void Decode(string[] _tag)
        {
            // No field is reset before parsing. Keys absent from the tokens keep the values the
            // object already had.
            Load(_tag);
            foreach (string _s in _options)
            {
                if (_s != null)
                {
                    string[] str = _s.Split('=');

                    // Each '/'-separated piece of units or treasure gets a fresh object, filled by
                    // its Split and appended to the list.
                    if (str[0].Contains("image")) { image = str[1]; }
                    else if (str[0].Contains("voice")) { voice = str[1]; }
                    else if (str[0].Contains("units")) { foreach (string _ss in str[1].Split('/')) { ResultUnitDatas dat = new ResultUnitDatas(); dat.Split(_ss); units.Add(dat); } }
                    else if (str[0].Contains("gold")) { gold = int.Parse(str[1]); }
                    else if (str[0].Contains("ether")) { ether = int.Parse(str[1]); }
                    else if (str[0].Contains("guildExp")) { guildExp = int.Parse(str[1]); }
                    else if (str[0].Contains("treasure")) { foreach (string _ss in str[1].Split('/')) { ResultTreasureDatas dat = new ResultTreasureDatas(); dat.Split(_ss); treasure.Add(dat); } }
                }
            }
        }

        /// <summary>
        /// Holds one reward row. Join flattens it into seven ';'-separated fields, and Split
        /// restores them in the same order.
        /// </summary>
        public class ResultTreasureDatas
        {
            public int index;// 戦闘終了後の結果表示のインベントリ順
            public string id;// インデックス再付近に使用
            public string fn;// FunctionInfomation
            public string name;
            public int count;
            public int rank;
            public string category;


            public ResultTreasureDatas() { }
            /// <summary>
            /// Delegates to the seven-argument Set, so both creation paths fill fields identically.
            /// </summary>
            public ResultTreasureDatas(int _index, string _id, string _fn, string _name, int _count, int _rank, string _category)
            {
                Set(_index, _id, _fn, _name, _count, _rank, _category);
            }
            /// <summary>
            /// Copies all seven fields. Every one is a string or an int, so no state is shared
            /// afterward.
            /// </summary>
            public void Set(ResultTreasureDatas dat)
            {
                index = dat.index;
                id = dat.id;
                fn = dat.fn;
                name = dat.name;
                count = dat.count;
                rank = dat.rank;
                category = dat.category;
            }

            public void Set(int _index, string _id, string _fn, string _name, int _count, int _rank, string _category)
            {
                index = _index;
                id = _id;
                fn = _fn;
                name = _name;
                count = _count;
                rank = _rank;
                category = _category;
            }
            /// <summary>
            /// For example, index 3, id "a1", fn "f1", name "n1", count 2, rank 1 and category "c1"
            /// give "3;a1;f1;n1;2;1;c1". Because the row is later nested in '/' lists and in a
            /// "key=value" token, no field may contain ';', '/' or '='.
            /// </summary>
            public string Join()
            {
                return string.Format("{0};{1};{2};{3};{4};{5};{6}",index, id, fn, name, count, rank, category);
            }

            /// <summary>
            /// Needs at least seven ';' pieces, and fewer throw IndexOutOfRangeException. Extra
            /// pieces are ignored. index, count and rank go through int.Parse and throw on
            /// non-numeric text.
            /// </summary>
            public void Split(string s)
            {
                string[] ss = s.Split(';');
                // The raw row is passed to CDebug.Logx with CDEnum.BTL before any parsing happens.
                CDebug.Logx(CDEnum.BTL,s);
                index = int.Parse(ss[0]);
                id = ss[1];
                fn = ss[2];
                name = ss[3];
                count = int.Parse(ss[4]);
                rank = int.Parse(ss[5]);
                category = ss[6];
            }
        }

        /// <summary>
        /// Holds one party member's result row. The fields are joined with ';', and the two number
        /// lists inside it are joined with '@'.
        /// </summary>
        public class ResultUnitDatas
        {
            public int number;  // キャラの人数位置
            public string face; // プレイヤーかモンスターかどうかの判別用
            public int level;   // ゴードのレベルを表示する
            public int exp;     // ゴードの経験値変動を表示する
            /// <summary>
            /// The constructor does not create this list or percent. Both must be non-null before
            /// Join, which calls ConvertAll on them.
            /// </summary>
            public List<int> proficiency; // ゴードでは使わない
            public List<float> percent; // ゴードでは使わない
            public bool levelUp;// レベルアップしたか

            public ResultUnitDatas() { }
            /// <summary>
            /// proficiency and percent are assigned by reference, so the two objects share those
            /// lists.
            /// </summary>
            public void Set(ResultUnitDatas dat)
            {
                number = dat.number;
                face = dat.face;
                level = dat.level;
                exp = dat.exp;
                proficiency = dat.proficiency;
                percent = dat.percent;
                levelUp = dat.levelUp;
            }

            /// <summary>
            /// The lists passed in are stored as given, not copied.
            /// </summary>
            public void Set(int _number, string _face, int _level, int _exp, List<int> _proficiency, List<float> _percent, bool _levelUp)
            {
                number = _number;
                face = _face;
                level = _level;
                exp = _exp;
                proficiency = _proficiency;
                percent = _percent;
                levelUp = _levelUp;
            }

            /// <summary>
            /// For example, number 0, face "x", level 5, exp 120, proficiency [1,2], an empty
            /// percent list and levelUp true give "0;x;5;120;1@2;;True".
            /// </summary>
            public string Join()
            {
                // levelUp is written by bool formatting as "True" or "False", both of which
                // bool.Parse in Split accepts.
                return string.Format("{0};{1};{2};{3};{4};{5};{6}",
                    number,
                    face,
                    level,
                    exp,
                    string.Join("@", proficiency.ConvertAll(a => a.ToString()).ToArray()),
                    string.Join("@", percent.ConvertAll(a => a.ToString()).ToArray()),
                    levelUp
                    );
            }

            public void Split(string s)
            {
                // Expects seven ';' pieces in Join's order. number, level and exp must parse as
                // integers.
                string[] ss = s.Split(';');
                number = int.Parse(ss[0]);
                face = ss[1];
                level = int.Parse(ss[2]);
                exp = int.Parse(ss[3]);
                // RemoveEmptyEntries turns an empty list, written as "", back into an empty list
                // instead of passing "" to int.Parse.
                string[] sss = ss[4].Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                proficiency = new List<int>();
                for (int i = 0; i < sss.Length; i++) { proficiency.Add(int.Parse(sss[i])); }
                sss = ss[5].Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                percent = new List<float>();
                // Each percent value is parsed with the current culture, matching the float
                // ToString used in Join.
                for (int i = 0; i < sss.Length; i++) { percent.Add(float.Parse(sss[i])); }
                levelUp = bool.Parse(ss[6]);
            }
        }
    }
}
