/*
 * Fills typed records from table rows that GTXTStorage.ReadTXT reads. Each Load overload pairs one
 * record type with a row callback and passes the caller's path, storage and record, plus that
 * callback, to ReadTXT. The callback takes a row as GTXT, casts it to the overload's record type,
 * and copies cells from data into fields by fixed column position. Column order in the file must
 * therefore match the index each field reads, and the header names in fieldsName are not
 * consulted. Numeric cells that are null or only whitespace become "0" before parsing, so they
 * load as zero; text that is not an integer or does not fit the field's width throws. The compiler
 * picks the overload from the static type of the third argument.
 */
namespace g.txt
{
    public abstract partial class TXTFactory
    {

        /// <summary>
        /// Overload for TXTgacha_f. Like every Load here, it does no file access itself: it builds
        /// the row callback and hands it to GTXTStorage.ReadTXT along with the caller's path,
        /// storage and record.
        /// </summary>
        public static void Load(string path, GTXTStorage storage, TXTgacha_f gtxt)
        {
            // The callback's parameters are fixed by ReadRowExecuter: the row object, the header
            // names and the cell strings. This one uses only the row.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                // The explicit cast throws InvalidCastException if row is not a TXTgacha_f.
                // Nothing is assigned to temp after the cast, so no cell from data reaches a
                // TXTgacha_f field through this method.
                TXTgacha_f temp = (TXTgacha_f)row;
            };
            // The callback is passed on, not called, here. How rows are produced and when execute
            // runs is decided inside ReadTXT.
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTgacha_g gtxt)
        {
            // This callback has the same shape as the TXTgacha_f one. It only casts the row to
            // TXTgacha_g and reads no cells, so this method sets no TXTgacha_g fields.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTgacha_g temp = (TXTgacha_g)row;
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTgift gtxt)
        {
            // A gift row is read from indexes 0 to 11, so data needs at least 12 cells. A shorter
            // array throws IndexOutOfRangeException at the first missing index, after the fields
            // before it have already been assigned.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTgift temp = (TXTgift)row;
		        // Null or whitespace-only cells are replaced with "0", so a blank gift_id loads as
		        // 0. Every numeric column below repeats this check just before it parses.
		        string _gift_id = data[0];
		        if(_gift_id == null || _gift_id.Trim().Equals(string.Empty)){
			        _gift_id = "0";
		        }
		        // int.Parse uses the current culture and allows surrounding spaces and a leading
		        // sign. So " 12 " gives 12 and "-5" gives -5, while "12a" throws FormatException
		        // and "3000000000" throws OverflowException.
		        temp.gift_id = int.Parse(_gift_id);
		        // Text columns get no trimming and no blank check. Whatever string the cell holds,
		        // including an empty one, is stored unchanged.
		        temp.name = data[1];
		        temp.description = data[2];
		        string _type = data[3];
		        if(_type == null || _type.Trim().Equals(string.Empty)){
			        _type = "0";
		        }
		        // type is an sbyte, so the cell must be between -128 and 127. "100" loads, while
		        // "200" throws OverflowException.
		        temp.type = sbyte.Parse(_type);
		        // items is kept as raw text; its contents are not split or parsed in this loader.
		        temp.items = data[4];
		        string _gem = data[5];
		        if(_gem == null || _gem.Trim().Equals(string.Empty)){
			        _gem = "0";
		        }
		        temp.gem = int.Parse(_gem);
		        string _gold = data[6];
		        if(_gold == null || _gold.Trim().Equals(string.Empty)){
			        _gold = "0";
		        }
		        temp.gold = int.Parse(_gold);
		        string _energy = data[7];
		        if(_energy == null || _energy.Trim().Equals(string.Empty)){
			        _energy = "0";
		        }
		        // energy is parsed as a short, so values must lie between -32768 and 32767.
		        // "40000" throws OverflowException.
		        temp.energy = short.Parse(_energy);
		        temp.icon = data[8];
		        string _icon_layout = data[9];
		        if(_icon_layout == null || _icon_layout.Trim().Equals(string.Empty)){
			        _icon_layout = "0";
		        }
		        // In this table icon_layout is an sbyte parsed from a number. TXTitem reads a
		        // column of the same name as a bool, so the two cells follow different formats.
		        temp.icon_layout = sbyte.Parse(_icon_layout);
		        string _rare = data[10];
		        if(_rare == null || _rare.Trim().Equals(string.Empty)){
			        _rare = "0";
		        }
		        // rare is an int here, while TXTitem parses its rare column as an sbyte.
		        temp.rare = int.Parse(_rare);
		        string _item_type = data[11];
		        if(_item_type == null || _item_type.Trim().Equals(string.Empty)){
			        _item_type = "0";
		        }
		        temp.item_type = int.Parse(_item_type);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTgold_finger gtxt)
        {
            // A TXTgold_finger row uses indexes 0 to 5: four int columns followed by two text
            // columns.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTgold_finger temp = (TXTgold_finger)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _gem = data[1];
		        if(_gem == null || _gem.Trim().Equals(string.Empty)){
			        _gem = "0";
		        }
		        temp.gem = int.Parse(_gem);
		        string _gold = data[2];
		        if(_gold == null || _gold.Trim().Equals(string.Empty)){
			        _gold = "0";
		        }
		        temp.gold = int.Parse(_gold);
		        string _extra_gold = data[3];
		        if(_extra_gold == null || _extra_gold.Trim().Equals(string.Empty)){
			        _extra_gold = "0";
		        }
		        temp.extra_gold = int.Parse(_extra_gold);
		        // desc and icon are stored as text exactly as read, so an empty cell stays empty
		        // rather than defaulting.
		        temp.desc = data[4];
		        temp.icon = data[5];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTgrowth gtxt)
        {
            // A TXTgrowth row uses indexes 0 to 10. The three item blocks each store an int id
            // followed by an sbyte count, at indexes 3/4, 5/6 and 7/8.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTgrowth temp = (TXTgrowth)row;
		        string _level = data[0];
		        if(_level == null || _level.Trim().Equals(string.Empty)){
			        _level = "0";
		        }
		        temp.level = int.Parse(_level);
		        string _gem = data[1];
		        if(_gem == null || _gem.Trim().Equals(string.Empty)){
			        _gem = "0";
		        }
		        temp.gem = int.Parse(_gem);
		        string _money = data[2];
		        if(_money == null || _money.Trim().Equals(string.Empty)){
			        _money = "0";
		        }
		        temp.money = int.Parse(_money);
		        string _item1 = data[3];
		        if(_item1 == null || _item1.Trim().Equals(string.Empty)){
			        _item1 = "0";
		        }
		        temp.item1 = int.Parse(_item1);
		        string _item_num1 = data[4];
		        if(_item_num1 == null || _item_num1.Trim().Equals(string.Empty)){
			        _item_num1 = "0";
		        }
		        // item_num1 is an sbyte, as are item_num2 and item_num3. A count of "100" loads,
		        // while "150" throws OverflowException even though the matching id column would
		        // accept it.
		        temp.item_num1 = sbyte.Parse(_item_num1);
		        string _item2 = data[5];
		        if(_item2 == null || _item2.Trim().Equals(string.Empty)){
			        _item2 = "0";
		        }
		        temp.item2 = int.Parse(_item2);
		        string _item_num2 = data[6];
		        if(_item_num2 == null || _item_num2.Trim().Equals(string.Empty)){
			        _item_num2 = "0";
		        }
		        temp.item_num2 = sbyte.Parse(_item_num2);
		        string _item3 = data[7];
		        if(_item3 == null || _item3.Trim().Equals(string.Empty)){
			        _item3 = "0";
		        }
		        temp.item3 = int.Parse(_item3);
		        string _item_num3 = data[8];
		        if(_item_num3 == null || _item_num3.Trim().Equals(string.Empty)){
			        _item_num3 = "0";
		        }
		        temp.item_num3 = sbyte.Parse(_item_num3);
		        // title and desc at indexes 9 and 10 are copied as text without trimming.
		        temp.title = data[9];
		        temp.desc = data[10];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXThelp_button gtxt)
        {
            // A TXThelp_button row uses three cells: an int id, an int group and the text column
            // loc.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXThelp_button temp = (TXThelp_button)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _group = data[1];
		        if(_group == null || _group.Trim().Equals(string.Empty)){
			        _group = "0";
		        }
		        temp.group = int.Parse(_group);
		        // loc is stored verbatim; this loader does not look it up or validate it against
		        // any language table.
		        temp.loc = data[2];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXThelp_category gtxt)
        {
            // A TXThelp_category row uses two cells. The id is parsed as a short, so ids above
            // 32767 throw OverflowException.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXThelp_category temp = (TXThelp_category)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = short.Parse(_id);
		        temp.text = data[1];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXThelp_content gtxt)
        {
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXThelp_content temp = (TXThelp_content)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _category_id = data[1];
		        if(_category_id == null || _category_id.Trim().Equals(string.Empty)){
			        _category_id = "0";
		        }
		        // category_id is parsed as a short, the same width TXThelp_category uses for its
		        // id.
		        temp.category_id = short.Parse(_category_id);
		        // title and text are copied unchanged, so embedded whitespace and empty cells are
		        // kept.
		        temp.title = data[2];
		        temp.text = data[3];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTiap gtxt)
        {
            // A TXTiap row uses indexes 0 to 27, so data needs at least 28 cells. The id is a
            // short, limited to -32768 to 32767.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTiap temp = (TXTiap)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = short.Parse(_id);
		        // Both platform id columns are kept as text exactly as read, with no trimming.
		        // Leading or trailing spaces in the cell remain part of the stored string.
		        temp.iap_id_ios = data[1];
		        temp.iap_id_android = data[2];
		        temp.iapname = data[3];
		        temp.iapdesc = data[4];
		        string _gem_pay = data[5];
		        if(_gem_pay == null || _gem_pay.Trim().Equals(string.Empty)){
			        _gem_pay = "0";
		        }
		        temp.gem_pay = int.Parse(_gem_pay);
		        string _gem = data[6];
		        if(_gem == null || _gem.Trim().Equals(string.Empty)){
			        _gem = "0";
		        }
		        temp.gem = int.Parse(_gem);
		        string _money = data[7];
		        if(_money == null || _money.Trim().Equals(string.Empty)){
			        _money = "0";
		        }
		        temp.money = int.Parse(_money);
		        string _type = data[8];
		        if(_type == null || _type.Trim().Equals(string.Empty)){
			        _type = "0";
		        }
		        // type is an sbyte here, while the amount columns below are ints.
		        temp.type = sbyte.Parse(_type);
		        temp.icon = data[9];
		        string _amount = data[10];
		        if(_amount == null || _amount.Trim().Equals(string.Empty)){
			        _amount = "0";
		        }
		        temp.amount = int.Parse(_amount);
		        string _amount_limit_time = data[11];
		        if(_amount_limit_time == null || _amount_limit_time.Trim().Equals(string.Empty)){
			        _amount_limit_time = "0";
		        }
		        temp.amount_limit_time = int.Parse(_amount_limit_time);
		        // limit_start and limit_end are stored as raw strings; no date or time parsing
		        // happens in this loader.
		        temp.limit_start = data[12];
		        temp.limit_end = data[13];
		        // Six id/count pairs follow at indexes 14 to 25, each an int id then an int count.
		        // Pair n sits at 12+2n and 13+2n, so pair 3 reads indexes 18 and 19.
		        string _item_id_1 = data[14];
		        if(_item_id_1 == null || _item_id_1.Trim().Equals(string.Empty)){
			        _item_id_1 = "0";
		        }
		        temp.item_id_1 = int.Parse(_item_id_1);
		        string _item_num_1 = data[15];
		        if(_item_num_1 == null || _item_num_1.Trim().Equals(string.Empty)){
			        _item_num_1 = "0";
		        }
		        temp.item_num_1 = int.Parse(_item_num_1);
		        string _item_id_2 = data[16];
		        if(_item_id_2 == null || _item_id_2.Trim().Equals(string.Empty)){
			        _item_id_2 = "0";
		        }
		        temp.item_id_2 = int.Parse(_item_id_2);
		        string _item_num_2 = data[17];
		        if(_item_num_2 == null || _item_num_2.Trim().Equals(string.Empty)){
			        _item_num_2 = "0";
		        }
		        temp.item_num_2 = int.Parse(_item_num_2);
		        string _item_id_3 = data[18];
		        if(_item_id_3 == null || _item_id_3.Trim().Equals(string.Empty)){
			        _item_id_3 = "0";
		        }
		        temp.item_id_3 = int.Parse(_item_id_3);
		        string _item_num_3 = data[19];
		        if(_item_num_3 == null || _item_num_3.Trim().Equals(string.Empty)){
			        _item_num_3 = "0";
		        }
		        temp.item_num_3 = int.Parse(_item_num_3);
		        string _item_id_4 = data[20];
		        if(_item_id_4 == null || _item_id_4.Trim().Equals(string.Empty)){
			        _item_id_4 = "0";
		        }
		        temp.item_id_4 = int.Parse(_item_id_4);
		        string _item_num_4 = data[21];
		        if(_item_num_4 == null || _item_num_4.Trim().Equals(string.Empty)){
			        _item_num_4 = "0";
		        }
		        temp.item_num_4 = int.Parse(_item_num_4);
		        string _item_id_5 = data[22];
		        if(_item_id_5 == null || _item_id_5.Trim().Equals(string.Empty)){
			        _item_id_5 = "0";
		        }
		        temp.item_id_5 = int.Parse(_item_id_5);
		        string _item_num_5 = data[23];
		        if(_item_num_5 == null || _item_num_5.Trim().Equals(string.Empty)){
			        _item_num_5 = "0";
		        }
		        temp.item_num_5 = int.Parse(_item_num_5);
		        string _item_id_6 = data[24];
		        if(_item_id_6 == null || _item_id_6.Trim().Equals(string.Empty)){
			        _item_id_6 = "0";
		        }
		        temp.item_id_6 = int.Parse(_item_id_6);
		        string _item_num_6 = data[25];
		        if(_item_num_6 == null || _item_num_6.Trim().Equals(string.Empty)){
			        _item_num_6 = "0";
		        }
		        temp.item_num_6 = int.Parse(_item_num_6);
		        // The last two columns, 26 and 27, are kept as text. Adding a column anywhere
		        // before them would shift these indexes.
		        temp.banner_url = data[26];
		        temp.minibanner_url = data[27];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTiap_bk gtxt)
        {
            // Like the gacha loaders, this callback only casts the row to TXTiap_bk and assigns no
            // fields from data.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTiap_bk temp = (TXTiap_bk)row;
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTiap_event gtxt)
        {
            // A TXTiap_event row uses indexes 0 to 8. event_id, iap_id and event_times are shorts;
            // the extra and limit columns are ints.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTiap_event temp = (TXTiap_event)row;
		        string _event_id = data[0];
		        if(_event_id == null || _event_id.Trim().Equals(string.Empty)){
			        _event_id = "0";
		        }
		        temp.event_id = short.Parse(_event_id);
		        string _iap_id = data[1];
		        if(_iap_id == null || _iap_id.Trim().Equals(string.Empty)){
			        _iap_id = "0";
		        }
		        // iap_id is parsed as a short, the same width TXTiap uses for its id.
		        temp.iap_id = short.Parse(_iap_id);
		        temp.event_desc = data[2];
		        string _event_times = data[3];
		        if(_event_times == null || _event_times.Trim().Equals(string.Empty)){
			        _event_times = "0";
		        }
		        temp.event_times = short.Parse(_event_times);
		        // event_start and event_end are kept as raw text with no date parsing.
		        temp.event_start = data[4];
		        temp.event_end = data[5];
		        string _extra_gem_pay = data[6];
		        if(_extra_gem_pay == null || _extra_gem_pay.Trim().Equals(string.Empty)){
			        _extra_gem_pay = "0";
		        }
		        temp.extra_gem_pay = int.Parse(_extra_gem_pay);
		        string _extra_gem = data[7];
		        if(_extra_gem == null || _extra_gem.Trim().Equals(string.Empty)){
			        _extra_gem = "0";
		        }
		        temp.extra_gem = int.Parse(_extra_gem);
		        string _amount_limit_time = data[8];
		        if(_amount_limit_time == null || _amount_limit_time.Trim().Equals(string.Empty)){
			        _amount_limit_time = "0";
		        }
		        temp.amount_limit_time = int.Parse(_amount_limit_time);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTitem gtxt)
        {
            // A TXTitem row uses indexes 0 to 32, so data needs at least 33 cells. Most columns
            // are numeric, and each one goes through the blank-to-"0" step before parsing.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTitem temp = (TXTitem)row;
		        string _item_id = data[0];
		        if(_item_id == null || _item_id.Trim().Equals(string.Empty)){
			        _item_id = "0";
		        }
		        temp.item_id = int.Parse(_item_id);
		        temp.name = data[1];
		        temp.description = data[2];
		        string _icon = data[3];
		        if(_icon == null || _icon.Trim().Equals(string.Empty)){
			        _icon = "0";
		        }
		        // Here icon is an int parsed from the cell, while TXTgift keeps its icon column as
		        // text.
		        temp.icon = int.Parse(_icon);
		        // Only the exact strings "1", "TRUE" and "true" give true; "True", " 1", "0" or an
		        // empty cell give false. This column has no null-to-"0" step, so data[4] must hold
		        // a string for Equals to be called.
		        bool _icon_layout = (data[4].Equals("1") || data[4].Equals("TRUE") || data[4].Equals("true"));
		        temp.icon_layout = _icon_layout;
		        string _type = data[5];
		        if(_type == null || _type.Trim().Equals(string.Empty)){
			        _type = "0";
		        }
		        // type is an sbyte, so values outside -128 to 127 throw OverflowException.
		        temp.type = sbyte.Parse(_type);
		        string _max_stack = data[6];
		        if(_max_stack == null || _max_stack.Trim().Equals(string.Empty)){
			        _max_stack = "0";
		        }
		        temp.max_stack = int.Parse(_max_stack);
		        string _price = data[7];
		        if(_price == null || _price.Trim().Equals(string.Empty)){
			        _price = "0";
		        }
		        temp.price = int.Parse(_price);
		        string _sell_gold = data[8];
		        if(_sell_gold == null || _sell_gold.Trim().Equals(string.Empty)){
			        _sell_gold = "0";
		        }
		        temp.sell_gold = int.Parse(_sell_gold);
		        string _sell_mithril = data[9];
		        if(_sell_mithril == null || _sell_mithril.Trim().Equals(string.Empty)){
			        _sell_mithril = "0";
		        }
		        temp.sell_mithril = int.Parse(_sell_mithril);
		        string _sell_token = data[10];
		        if(_sell_token == null || _sell_token.Trim().Equals(string.Empty)){
			        _sell_token = "0";
		        }
		        temp.sell_token = int.Parse(_sell_token);
		        string _rare = data[11];
		        if(_rare == null || _rare.Trim().Equals(string.Empty)){
			        _rare = "0";
		        }
		        // rare is an sbyte in this table, while TXTgift parses its rare column as an int.
		        temp.rare = sbyte.Parse(_rare);
		        string _character_exp = data[12];
		        if(_character_exp == null || _character_exp.Trim().Equals(string.Empty)){
			        _character_exp = "0";
		        }
		        temp.character_exp = int.Parse(_character_exp);
		        string _exp = data[13];
		        if(_exp == null || _exp.Trim().Equals(string.Empty)){
			        _exp = "0";
		        }
		        // exp is a short here, while character_exp just above is an int.
		        temp.exp = short.Parse(_exp);
		        string _effect_gold = data[14];
		        if(_effect_gold == null || _effect_gold.Trim().Equals(string.Empty)){
			        _effect_gold = "0";
		        }
		        temp.effect_gold = int.Parse(_effect_gold);
		        string _skill_point_type = data[15];
		        if(_skill_point_type == null || _skill_point_type.Trim().Equals(string.Empty)){
			        _skill_point_type = "0";
		        }
		        // skill_point_type is an sbyte and skill_point, on the next column, is a short.
		        temp.skill_point_type = sbyte.Parse(_skill_point_type);
		        string _skill_point = data[16];
		        if(_skill_point == null || _skill_point.Trim().Equals(string.Empty)){
			        _skill_point = "0";
		        }
		        temp.skill_point = short.Parse(_skill_point);
		        string _use_effect = data[17];
		        if(_use_effect == null || _use_effect.Trim().Equals(string.Empty)){
			        _use_effect = "0";
		        }
		        temp.use_effect = sbyte.Parse(_use_effect);
		        // value_a, value_b and value_c at indexes 18 to 20 are plain ints; nothing in this
		        // loader ties them to use_effect.
		        string _value_a = data[18];
		        if(_value_a == null || _value_a.Trim().Equals(string.Empty)){
			        _value_a = "0";
		        }
		        temp.value_a = int.Parse(_value_a);
		        string _value_b = data[19];
		        if(_value_b == null || _value_b.Trim().Equals(string.Empty)){
			        _value_b = "0";
		        }
		        temp.value_b = int.Parse(_value_b);
		        string _value_c = data[20];
		        if(_value_c == null || _value_c.Trim().Equals(string.Empty)){
			        _value_c = "0";
		        }
		        temp.value_c = int.Parse(_value_c);
		        // The five enc_ columns sit at indexes 21 to 25 and are all parsed as int.
		        string _enc_hp = data[21];
		        if(_enc_hp == null || _enc_hp.Trim().Equals(string.Empty)){
			        _enc_hp = "0";
		        }
		        temp.enc_hp = int.Parse(_enc_hp);
		        string _enc_str = data[22];
		        if(_enc_str == null || _enc_str.Trim().Equals(string.Empty)){
			        _enc_str = "0";
		        }
		        temp.enc_str = int.Parse(_enc_str);
		        string _enc_def = data[23];
		        if(_enc_def == null || _enc_def.Trim().Equals(string.Empty)){
			        _enc_def = "0";
		        }
		        temp.enc_def = int.Parse(_enc_def);
		        string _enc_int = data[24];
		        if(_enc_int == null || _enc_int.Trim().Equals(string.Empty)){
			        _enc_int = "0";
		        }
		        temp.enc_int = int.Parse(_enc_int);
		        string _enc_res = data[25];
		        if(_enc_res == null || _enc_res.Trim().Equals(string.Empty)){
			        _enc_res = "0";
		        }
		        temp.enc_res = int.Parse(_enc_res);
		        // search_1 to search_6 sit at indexes 26 to 31, so search_n reads index 25+n. Each
		        // is a short.
		        string _search_1 = data[26];
		        if(_search_1 == null || _search_1.Trim().Equals(string.Empty)){
			        _search_1 = "0";
		        }
		        temp.search_1 = short.Parse(_search_1);
		        string _search_2 = data[27];
		        if(_search_2 == null || _search_2.Trim().Equals(string.Empty)){
			        _search_2 = "0";
		        }
		        temp.search_2 = short.Parse(_search_2);
		        string _search_3 = data[28];
		        if(_search_3 == null || _search_3.Trim().Equals(string.Empty)){
			        _search_3 = "0";
		        }
		        temp.search_3 = short.Parse(_search_3);
		        string _search_4 = data[29];
		        if(_search_4 == null || _search_4.Trim().Equals(string.Empty)){
			        _search_4 = "0";
		        }
		        temp.search_4 = short.Parse(_search_4);
		        string _search_5 = data[30];
		        if(_search_5 == null || _search_5.Trim().Equals(string.Empty)){
			        _search_5 = "0";
		        }
		        temp.search_5 = short.Parse(_search_5);
		        string _search_6 = data[31];
		        if(_search_6 == null || _search_6.Trim().Equals(string.Empty)){
			        _search_6 = "0";
		        }
		        temp.search_6 = short.Parse(_search_6);
		        string _transform_group = data[32];
		        if(_transform_group == null || _transform_group.Trim().Equals(string.Empty)){
			        _transform_group = "0";
		        }
		        // transform_group at index 32 is the last cell this loader reads. Any extra cells
		        // in the row are ignored.
		        temp.transform_group = int.Parse(_transform_group);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTitemmarket gtxt)
        {
            // A TXTitemmarket row uses indexes 0 to 5: two int ids followed by four sbyte columns.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTitemmarket temp = (TXTitemmarket)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _item_id = data[1];
		        if(_item_id == null || _item_id.Trim().Equals(string.Empty)){
			        _item_id = "0";
		        }
		        temp.item_id = int.Parse(_item_id);
		        string _item_type = data[2];
		        if(_item_type == null || _item_type.Trim().Equals(string.Empty)){
			        _item_type = "0";
		        }
		        temp.item_type = sbyte.Parse(_item_type);
		        string _item_num_min = data[3];
		        if(_item_num_min == null || _item_num_min.Trim().Equals(string.Empty)){
			        _item_num_min = "0";
		        }
		        // item_num_min and item_num_max are both sbytes, so each is limited to 127. This
		        // loader does not compare the two values.
		        temp.item_num_min = sbyte.Parse(_item_num_min);
		        string _item_num_max = data[4];
		        if(_item_num_max == null || _item_num_max.Trim().Equals(string.Empty)){
			        _item_num_max = "0";
		        }
		        temp.item_num_max = sbyte.Parse(_item_num_max);
		        string _currency_type = data[5];
		        if(_currency_type == null || _currency_type.Trim().Equals(string.Empty)){
			        _currency_type = "0";
		        }
		        // currency_type is stored as an sbyte.
		        temp.currency_type = sbyte.Parse(_currency_type);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTlanguage_cn gtxt)
        {
            // Each language row uses two text cells, locid at index 0 and value at index 1.
            // Neither is trimmed or checked, so a blank value stays blank.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTlanguage_cn temp = (TXTlanguage_cn)row;
		        temp.locid = data[0];
		        temp.value = data[1];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTlanguage_en gtxt)
        {
            // This has the same two-column layout as the other language loaders; only the record
            // type in the cast differs.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTlanguage_en temp = (TXTlanguage_en)row;
		        temp.locid = data[0];
		        temp.value = data[1];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTlanguage_jp gtxt)
        {
            // Same layout again, with the cast to TXTlanguage_jp.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTlanguage_jp temp = (TXTlanguage_jp)row;
		        temp.locid = data[0];
		        temp.value = data[1];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTlanguage_tw gtxt)
        {
            // Same layout again, with the cast to TXTlanguage_tw.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTlanguage_tw temp = (TXTlanguage_tw)row;
		        temp.locid = data[0];
		        temp.value = data[1];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTlevel gtxt)
        {
            // A TXTlevel row uses indexes 0 to 36, so data needs at least 37 cells. Numeric widths
            // vary by column: the marks and per-day counts are sbytes, and the rest are ints.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTlevel temp = (TXTlevel)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        string _pre_id = data[1];
		        if(_pre_id == null || _pre_id.Trim().Equals(string.Empty)){
			        _pre_id = "0";
		        }
		        temp.pre_id = int.Parse(_pre_id);
		        string _hard_mark = data[2];
		        if(_hard_mark == null || _hard_mark.Trim().Equals(string.Empty)){
			        _hard_mark = "0";
		        }
		        // hard_mark and story_mark are sbytes parsed from numbers, not bools, so a cell
		        // like "true" throws FormatException.
		        temp.hard_mark = sbyte.Parse(_hard_mark);
		        string _story_mark = data[3];
		        if(_story_mark == null || _story_mark.Trim().Equals(string.Empty)){
			        _story_mark = "0";
		        }
		        temp.story_mark = sbyte.Parse(_story_mark);
		        temp.name = data[4];
		        string _difficulty = data[5];
		        if(_difficulty == null || _difficulty.Trim().Equals(string.Empty)){
			        _difficulty = "0";
		        }
		        temp.difficulty = int.Parse(_difficulty);
		        string _cost = data[6];
		        if(_cost == null || _cost.Trim().Equals(string.Empty)){
			        _cost = "0";
		        }
		        temp.cost = int.Parse(_cost);
		        string _clear_times_per_day = data[7];
		        if(_clear_times_per_day == null || _clear_times_per_day.Trim().Equals(string.Empty)){
			        _clear_times_per_day = "0";
		        }
		        // clear_times_per_day and quick_clear_times_per_day are sbytes, so each is capped
		        // at 127.
		        temp.clear_times_per_day = sbyte.Parse(_clear_times_per_day);
		        string _quick_clear_times_per_day = data[8];
		        if(_quick_clear_times_per_day == null || _quick_clear_times_per_day.Trim().Equals(string.Empty)){
			        _quick_clear_times_per_day = "0";
		        }
		        temp.quick_clear_times_per_day = sbyte.Parse(_quick_clear_times_per_day);
		        // quick_clear_consume is kept as raw text between the numeric columns.
		        temp.quick_clear_consume = data[9];
		        string _exp = data[10];
		        if(_exp == null || _exp.Trim().Equals(string.Empty)){
			        _exp = "0";
		        }
		        temp.exp = int.Parse(_exp);
		        string _play_exp = data[11];
		        if(_play_exp == null || _play_exp.Trim().Equals(string.Empty)){
			        _play_exp = "0";
		        }
		        temp.play_exp = int.Parse(_play_exp);
		        string _money = data[12];
		        if(_money == null || _money.Trim().Equals(string.Empty)){
			        _money = "0";
		        }
		        temp.money = int.Parse(_money);
		        // enemy_wave_n reads index 12+n, so enemy_wave_1 is index 13 and enemy_wave_10 is
		        // index 22. A blank wave cell loads as 0.
		        string _enemy_wave_1 = data[13];
		        if(_enemy_wave_1 == null || _enemy_wave_1.Trim().Equals(string.Empty)){
			        _enemy_wave_1 = "0";
		        }
		        temp.enemy_wave_1 = int.Parse(_enemy_wave_1);
		        string _enemy_wave_2 = data[14];
		        if(_enemy_wave_2 == null || _enemy_wave_2.Trim().Equals(string.Empty)){
			        _enemy_wave_2 = "0";
		        }
		        temp.enemy_wave_2 = int.Parse(_enemy_wave_2);
		        string _enemy_wave_3 = data[15];
		        if(_enemy_wave_3 == null || _enemy_wave_3.Trim().Equals(string.Empty)){
			        _enemy_wave_3 = "0";
		        }
		        temp.enemy_wave_3 = int.Parse(_enemy_wave_3);
		        string _enemy_wave_4 = data[16];
		        if(_enemy_wave_4 == null || _enemy_wave_4.Trim().Equals(string.Empty)){
			        _enemy_wave_4 = "0";
		        }
		        temp.enemy_wave_4 = int.Parse(_enemy_wave_4);
		        string _enemy_wave_5 = data[17];
		        if(_enemy_wave_5 == null || _enemy_wave_5.Trim().Equals(string.Empty)){
			        _enemy_wave_5 = "0";
		        }
		        temp.enemy_wave_5 = int.Parse(_enemy_wave_5);
		        string _enemy_wave_6 = data[18];
		        if(_enemy_wave_6 == null || _enemy_wave_6.Trim().Equals(string.Empty)){
			        _enemy_wave_6 = "0";
		        }
		        temp.enemy_wave_6 = int.Parse(_enemy_wave_6);
		        string _enemy_wave_7 = data[19];
		        if(_enemy_wave_7 == null || _enemy_wave_7.Trim().Equals(string.Empty)){
			        _enemy_wave_7 = "0";
		        }
		        temp.enemy_wave_7 = int.Parse(_enemy_wave_7);
		        string _enemy_wave_8 = data[20];
		        if(_enemy_wave_8 == null || _enemy_wave_8.Trim().Equals(string.Empty)){
			        _enemy_wave_8 = "0";
		        }
		        temp.enemy_wave_8 = int.Parse(_enemy_wave_8);
		        string _enemy_wave_9 = data[21];
		        if(_enemy_wave_9 == null || _enemy_wave_9.Trim().Equals(string.Empty)){
			        _enemy_wave_9 = "0";
		        }
		        temp.enemy_wave_9 = int.Parse(_enemy_wave_9);
		        string _enemy_wave_10 = data[22];
		        if(_enemy_wave_10 == null || _enemy_wave_10.Trim().Equals(string.Empty)){
			        _enemy_wave_10 = "0";
		        }
		        temp.enemy_wave_10 = int.Parse(_enemy_wave_10);
		        // drop_icon1 to drop_icon4 sit at indexes 23 to 26 and are ints.
		        string _drop_icon1 = data[23];
		        if(_drop_icon1 == null || _drop_icon1.Trim().Equals(string.Empty)){
			        _drop_icon1 = "0";
		        }
		        temp.drop_icon1 = int.Parse(_drop_icon1);
		        string _drop_icon2 = data[24];
		        if(_drop_icon2 == null || _drop_icon2.Trim().Equals(string.Empty)){
			        _drop_icon2 = "0";
		        }
		        temp.drop_icon2 = int.Parse(_drop_icon2);
		        string _drop_icon3 = data[25];
		        if(_drop_icon3 == null || _drop_icon3.Trim().Equals(string.Empty)){
			        _drop_icon3 = "0";
		        }
		        temp.drop_icon3 = int.Parse(_drop_icon3);
		        string _drop_icon4 = data[26];
		        if(_drop_icon4 == null || _drop_icon4.Trim().Equals(string.Empty)){
			        _drop_icon4 = "0";
		        }
		        temp.drop_icon4 = int.Parse(_drop_icon4);
		        // stage_pic at index 27 is text and sits between the drop icons and the missions.
		        // All mission indexes after it depend on its position.
		        temp.stage_pic = data[27];
		        // Mission columns alternate between an int id (28, 30, 32) and a text value (29,
		        // 31, 33). The three award columns follow at 34 to 36.
		        string _mission1_id = data[28];
		        if(_mission1_id == null || _mission1_id.Trim().Equals(string.Empty)){
			        _mission1_id = "0";
		        }
		        temp.mission1_id = int.Parse(_mission1_id);
		        // mission1_value is text, so whatever format it uses is not checked here.
		        temp.mission1_value = data[29];
		        string _mission2_id = data[30];
		        if(_mission2_id == null || _mission2_id.Trim().Equals(string.Empty)){
			        _mission2_id = "0";
		        }
		        temp.mission2_id = int.Parse(_mission2_id);
		        temp.mission2_value = data[31];
		        string _mission3_id = data[32];
		        if(_mission3_id == null || _mission3_id.Trim().Equals(string.Empty)){
			        _mission3_id = "0";
		        }
		        temp.mission3_id = int.Parse(_mission3_id);
		        temp.mission3_value = data[33];
		        string _mission1_award = data[34];
		        if(_mission1_award == null || _mission1_award.Trim().Equals(string.Empty)){
			        _mission1_award = "0";
		        }
		        temp.mission1_award = int.Parse(_mission1_award);
		        string _mission2_award = data[35];
		        if(_mission2_award == null || _mission2_award.Trim().Equals(string.Empty)){
			        _mission2_award = "0";
		        }
		        temp.mission2_award = int.Parse(_mission2_award);
		        string _mission3_award = data[36];
		        if(_mission3_award == null || _mission3_award.Trim().Equals(string.Empty)){
			        _mission3_award = "0";
		        }
		        temp.mission3_award = int.Parse(_mission3_award);
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------

        public static void Load(string path, GTXTStorage storage, TXTlevelactivity gtxt)
        {
            // A TXTlevelactivity row uses indexes 0 to 24. Its columns overlap TXTlevel's by name
            // but not by position, so the two loaders cannot share an index layout.
            ReadRowExecuter execute = delegate (GTXT row, string[] fieldsName, string[] data)
            {
                TXTlevelactivity temp = (TXTlevelactivity)row;
		        string _id = data[0];
		        if(_id == null || _id.Trim().Equals(string.Empty)){
			        _id = "0";
		        }
		        temp.id = int.Parse(_id);
		        temp.name = data[1];
		        string _group = data[2];
		        if(_group == null || _group.Trim().Equals(string.Empty)){
			        _group = "0";
		        }
		        temp.group = int.Parse(_group);
		        // begin_time and end_time are kept as raw strings with no date parsing.
		        temp.begin_time = data[3];
		        temp.end_time = data[4];
		        string _limit = data[5];
		        if(_limit == null || _limit.Trim().Equals(string.Empty)){
			        _limit = "0";
		        }
		        // limit is a short. cost at index 8 is also a short here, while TXTlevel parses
		        // its cost as an int.
		        temp.limit = short.Parse(_limit);
		        temp.description = data[6];
		        string _difficulty = data[7];
		        if(_difficulty == null || _difficulty.Trim().Equals(string.Empty)){
			        _difficulty = "0";
		        }
		        temp.difficulty = int.Parse(_difficulty);
		        string _cost = data[8];
		        if(_cost == null || _cost.Trim().Equals(string.Empty)){
			        _cost = "0";
		        }
		        temp.cost = short.Parse(_cost);
		        string _exp = data[9];
		        if(_exp == null || _exp.Trim().Equals(string.Empty)){
			        _exp = "0";
		        }
		        temp.exp = int.Parse(_exp);
		        string _play_exp = data[10];
		        if(_play_exp == null || _play_exp.Trim().Equals(string.Empty)){
			        _play_exp = "0";
		        }
		        temp.play_exp = int.Parse(_play_exp);
		        string _money = data[11];
		        if(_money == null || _money.Trim().Equals(string.Empty)){
			        _money = "0";
		        }
		        temp.money = int.Parse(_money);
		        // In this table enemy_wave_n reads index 11+n, from 12 to 21. That is one lower
		        // than in TXTlevel.
		        string _enemy_wave_1 = data[12];
		        if(_enemy_wave_1 == null || _enemy_wave_1.Trim().Equals(string.Empty)){
			        _enemy_wave_1 = "0";
		        }
		        temp.enemy_wave_1 = int.Parse(_enemy_wave_1);
		        string _enemy_wave_2 = data[13];
		        if(_enemy_wave_2 == null || _enemy_wave_2.Trim().Equals(string.Empty)){
			        _enemy_wave_2 = "0";
		        }
		        temp.enemy_wave_2 = int.Parse(_enemy_wave_2);
		        string _enemy_wave_3 = data[14];
		        if(_enemy_wave_3 == null || _enemy_wave_3.Trim().Equals(string.Empty)){
			        _enemy_wave_3 = "0";
		        }
		        temp.enemy_wave_3 = int.Parse(_enemy_wave_3);
		        string _enemy_wave_4 = data[15];
		        if(_enemy_wave_4 == null || _enemy_wave_4.Trim().Equals(string.Empty)){
			        _enemy_wave_4 = "0";
		        }
		        temp.enemy_wave_4 = int.Parse(_enemy_wave_4);
		        string _enemy_wave_5 = data[16];
		        if(_enemy_wave_5 == null || _enemy_wave_5.Trim().Equals(string.Empty)){
			        _enemy_wave_5 = "0";
		        }
		        temp.enemy_wave_5 = int.Parse(_enemy_wave_5);
		        string _enemy_wave_6 = data[17];
		        if(_enemy_wave_6 == null || _enemy_wave_6.Trim().Equals(string.Empty)){
			        _enemy_wave_6 = "0";
		        }
		        temp.enemy_wave_6 = int.Parse(_enemy_wave_6);
		        string _enemy_wave_7 = data[18];
		        if(_enemy_wave_7 == null || _enemy_wave_7.Trim().Equals(string.Empty)){
			        _enemy_wave_7 = "0";
		        }
		        temp.enemy_wave_7 = int.Parse(_enemy_wave_7);
		        string _enemy_wave_8 = data[19];
		        if(_enemy_wave_8 == null || _enemy_wave_8.Trim().Equals(string.Empty)){
			        _enemy_wave_8 = "0";
		        }
		        temp.enemy_wave_8 = int.Parse(_enemy_wave_8);
		        string _enemy_wave_9 = data[20];
		        if(_enemy_wave_9 == null || _enemy_wave_9.Trim().Equals(string.Empty)){
			        _enemy_wave_9 = "0";
		        }
		        temp.enemy_wave_9 = int.Parse(_enemy_wave_9);
		        string _enemy_wave_10 = data[21];
		        if(_enemy_wave_10 == null || _enemy_wave_10.Trim().Equals(string.Empty)){
			        _enemy_wave_10 = "0";
		        }
		        temp.enemy_wave_10 = int.Parse(_enemy_wave_10);
		        // stage_pic sits at index 22 here, compared with 27 in TXTlevel.
		        temp.stage_pic = data[22];
		        // id_limit is an int; a blank cell loads as 0.
		        string _id_limit = data[23];
		        if(_id_limit == null || _id_limit.Trim().Equals(string.Empty)){
			        _id_limit = "0";
		        }
		        temp.id_limit = int.Parse(_id_limit);
		        // clear_bonus at index 24 is the last cell read and is stored as text without
		        // parsing.
		        temp.clear_bonus = data[24];
            };
            GTXTStorage.ReadTXT(path, storage, gtxt, execute);
        }

        //-------------------------------------------
    }
}
