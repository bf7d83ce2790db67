#pragma warning disable 1591

namespace Trigger.Droid {
	public partial class Resource {
		public partial class Animation {
			/// <summary>
			/// Animation values run from 2130771968 to 2130771973 with no gap. The two capitalised
			/// names take the first two numbers even though blinking would come first in a
			/// dictionary. In ordinal comparison every uppercase letter (codes 65 to 90) comes
			/// before every lowercase letter (97 to 122), so Slide_out_animation gets 2130771968
			/// and blinking only gets 2130771970. The same rule explains most of the number order
			/// in the classes below.
			/// </summary>
			public const int Slide_out_animation = 2130771968;

			/// <summary>
			/// Slide_out_animation and Slide_up_animation share the prefix "Slide_". The next
			/// character decides their order: 'o' sorts before 'u', so this constant is exactly one
			/// higher than the one above it. The word after the underscore plays no part beyond
			/// that first differing letter.
			/// </summary>
			public const int Slide_up_animation = 2130771969;

			/// <summary>
			/// blinking is the first lowercase animation name, so it follows straight after the
			/// last capitalised one at 2130771970. Callers only ever see the inlined number. A
			/// copied literal held elsewhere, in place of this name, is tied to this exact value
			/// and gets no help from the compiler if the value differs.
			/// </summary>
			public const int blinking = 2130771970;

			public const int hide_blinking = 2130771971;

			/// <summary>
			/// hide_blinking ends in the same word as blinking, but only the first character is
			/// compared here: 'h' against 'b'. That puts it one number after blinking, and ahead of
			/// the two slide_ names.
			/// </summary>
			public const int slide_left = 2130771972;

			/// <summary>
			/// slide_left and slide_right close the run at 2130771973. After the shared "slide_",
			/// 'l' comes before 'r', so left has the lower of the two values. No member of this
			/// class refers to another, so each constant can be read on its own.
			/// </summary>
			public const int slide_right = 2130771973;
		}

		public partial class Color {
			/// <summary>
			/// Color values occupy 2131034112 to 2131034157, one number per name. Here the lines
			/// are already listed in ordinal order, so the value rises by one on each line. The
			/// seven capitalised names, BlackColor through Wall_Like_color, come first because
			/// uppercase sorts before lowercase.
			/// </summary>
			public const int BlackColor = 2131034112;

			public const int CardBgColor = 2131034113;

			/// <summary>
			/// LLAM_Blue is third at 2131034114. Its 'L' follows the 'C' of CardBgColor and comes
			/// before the 'N' of NotificationRowsColor. The second capital letter inside the name
			/// never gets compared, because the first character already decides the order.
			/// </summary>
			public const int LLAM_Blue = 2131034114;

			public const int NotificationRowsColor = 2131034115;

			/// <summary>
			/// UncheckedColor, at 2131034116, is the last capitalised name starting before 'W'. Its
			/// value is the base 2131034112 plus four, one step for each capitalised name that
			/// sorts ahead of it.
			/// </summary>
			public const int UncheckedColor = 2131034116;

			/// <summary>
			/// The two Wall_ names match up to the underscore and then split on 'C' against 'L'.
			/// That gives 2131034117 for the comment colour and 2131034118 for the like colour. The
			/// lowercase "color" at the end of both names is never reached in the comparison.
			/// </summary>
			public const int Wall_Comment_color = 2131034117;

			public const int Wall_Like_color = 2131034118;

			/// <summary>
			/// app_color_black opens the lowercase colours at 2131034119, which is the base plus
			/// seven, one step for each capitalised colour. Starting with 'a', it is the smallest
			/// lowercase name in the class.
			/// </summary>
			public const int app_color_black = 2131034119;

			public const int app_color_gray = 2131034120;

			/// <summary>
			/// app_color_gray and app_color_green_line differ at the first letter after
			/// "app_color_g": 'r' in both, then 'a' against 'e'. So gray takes 2131034120 and
			/// green_line takes 2131034121. The extra "_line" never gets compared.
			/// </summary>
			public const int app_color_green_line = 2131034121;

			public const int app_color_white = 2131034122;

			public const int barDataColorGradeA = 2131034123;

			public const int barDataColorGradeB = 2131034124;

			public const int barDataColorGradeC = 2131034125;

			public const int barDataColorGradeIP = 2131034126;

			public const int barDataColorGradeRP = 2131034127;

			/// <summary>
			/// black and blue share "bl" and split on the third character, 'a' against 'u'. So
			/// black takes 2131034128 and blue takes 2131034129. Both come after the barData names
			/// because "bla" sorts after "bar".
			/// </summary>
			public const int black = 2131034128;

			public const int blue = 2131034129;

			/// <summary>
			/// chart_ranka to chart_rankrp are single lowercase strings, so their suffixes a, b, c,
			/// ip, rp compare as ordinary letters. The order matches the barDataColorGrade group
			/// above. Neither group refers to the other; the parallel order comes only from how the
			/// names are spelled.
			/// </summary>
			public const int chart_ranka = 2131034130;

			public const int chart_rankb = 2131034131;

			public const int chart_rankc = 2131034132;

			public const int chart_rankip = 2131034133;

			public const int chart_rankrp = 2131034134;

			/// <summary>
			/// colorAccent through colorWhite take 2131034135 to 2131034141. colorBlackTextPrimary
			/// falls between colorBlack and colorBlue for two reasons: a string that is a prefix of
			/// another sorts first, and against colorBlue the character after "colorBl" is 'a'
			/// against 'u'.
			/// </summary>
			public const int colorAccent = 2131034135;

			public const int colorBlack = 2131034136;

			public const int colorBlackTextPrimary = 2131034137;

			public const int colorBlue = 2131034138;

			public const int colorPrimary = 2131034139;

			public const int colorTrue = 2131034140;

			public const int colorWhite = 2131034141;

			/// <summary>
			/// common_white comes after colorWhite because "col" sorts before "com". As a result
			/// the two white-named constants in this stretch sit next to each other at 2131034141
			/// and 2131034142. They are different members with different numbers.
			/// </summary>
			public const int common_white = 2131034142;

			/// <summary>
			/// The five doughnutChart colours, Green, LightGrey, Orange, Red and Yellow, take
			/// 2131034143 to 2131034147. They follow the capital letter after the shared prefix: G,
			/// L, O, R, Y. Adding a sixth name here would change which number the alphabetical
			/// neighbours would get under this ordinal scheme.
			/// </summary>
			public const int doughnutChartGreen = 2131034143;

			public const int doughnutChartLightGrey = 2131034144;

			public const int doughnutChartOrange = 2131034145;

			public const int doughnutChartRed = 2131034146;

			public const int doughnutChartYellow = 2131034147;

			/// <summary>
			/// fbLikeColorBlue starts with 'f' and so follows the 'd' names, at 2131034148. The
			/// capitals inside it do not affect its position, since the first character already
			/// sets it apart from its neighbours.
			/// </summary>
			public const int fbLikeColorBlue = 2131034148;

			public const int heartRed = 2131034149;

			public const int light_blue = 2131034150;

			/// <summary>
			/// per_black, per_indicator1 and per_userName take 2131034151 to 2131034153. They split
			/// on the first letter after "per_": 'b', 'i', 'u'. pinkWhite then follows because "pe"
			/// sorts before "pi".
			/// </summary>
			public const int per_black = 2131034151;

			public const int per_indicator1 = 2131034152;

			public const int per_userName = 2131034153;

			public const int pinkWhite = 2131034154;

			public const int silver = 2131034155;

			/// <summary>
			/// textBlackColor is the second-to-last colour at 2131034156. Only white, with its 'w',
			/// sorts after it in this class.
			/// </summary>
			public const int textBlackColor = 2131034156;

			/// <summary>
			/// white closes the Color range at 2131034157, the 46th value counting from
			/// BlackColor's 2131034112. So the distance from the first colour to the last is 45.
			/// </summary>
			public const int white = 2131034157;
		}

		public partial class Dimension {
			/// <summary>
			/// Only two dimension ids exist: 2131099648 and the number after it. item_offset takes
			/// the lower one because 'i' sorts before 'o'.
			/// </summary>
			public const int item_offset = 2131099648;

			public const int order_and_approval_margin_top_bottom_width_height = 2131099649;
		}

		public partial class Drawable {
			/// <summary>
			/// BG is the only capitalised drawable name, so it takes the first drawable value,
			/// 2131165184. The lowercase names follow from 2131165185 up to 2131165213, rising by
			/// one per line in the order listed.
			/// </summary>
			public const int BG = 2131165184;

			public const int arrow_down_new = 2131165185;

			/// <summary>
			/// back_arrow, at 2131165186, comes before the two back_white_border_ names because 'a'
			/// beats 'w' right after "back_". Those two then split on "bottom" against "middle",
			/// 'b' before 'm', and take 2131165187 and 2131165188.
			/// </summary>
			public const int back_arrow = 2131165186;

			public const int back_white_border_bottom_round_corner = 2131165187;

			public const int back_white_border_middle_round_corner = 2131165188;

			public const int blue_point = 2131165189;

			/// <summary>
			/// checkedcircle and commentarrow have no separators, so their values, 2131165190 and
			/// 2131165191, come from plain letter order: 'h' before 'o' at the second character.
			/// </summary>
			public const int checkedcircle = 2131165190;

			public const int commentarrow = 2131165191;

			public const int down_arrow_icon = 2131165192;

			public const int green_point = 2131165193;

			/// <summary>
			/// The seven ic_ drawables run from 2131165194 to 2131165200 and sort by the word after
			/// "ic_". The chevron pair splits on "down" against "up". ic_down_arrow and ic_up_arrow
			/// sit apart from their chevron neighbours, because 'c', 'd', 's', 't' and 'u' decide
			/// the order first.
			/// </summary>
			public const int ic_arrow_up_new = 2131165194;

			public const int ic_chevron_down_black = 2131165195;

			public const int ic_chevron_up_black = 2131165196;

			public const int ic_down_arrow = 2131165197;

			public const int ic_success_send = 2131165198;

			public const int ic_track_location_green = 2131165199;

			public const int ic_up_arrow = 2131165200;

			public const int info_back_arrow = 2131165201;

			public const int like = 2131165202;

			public const int recently_rewards = 2131165203;

			public const int red_point = 2131165204;

			public const int round_layout_border_grey = 2131165205;

			/// <summary>
			/// round_layout_border_grey_thin extends round_layout_border_grey. A shorter string
			/// that is a prefix of a longer one sorts first, so the plain grey border is 2131165205
			/// and the thin one is 2131165206.
			/// </summary>
			public const int round_layout_border_grey_thin = 2131165206;

			public const int rounded_corners_white_backgroud = 2131165207;

			/// <summary>
			/// rounded_corners_white_backgroud and rounded_cornes_greyborder_box_background agree
			/// through "rounded_corne" and then differ, 'r' against 's'. That puts this name one
			/// number higher, at 2131165208. C# treats the two as unrelated members, so picking the
			/// wrong spelling compiles and yields the other drawable's id.
			/// </summary>
			public const int rounded_cornes_greyborder_box_background = 2131165208;

			public const int success = 2131165209;

			/// <summary>
			/// toolbarBackIcon keeps capitals inside the name, but its first character is lowercase
			/// 't'. It sorts after success ('s') and before up_top_arrow_icon ('u'), which gives it
			/// 2131165210.
			/// </summary>
			public const int toolbarBackIcon = 2131165210;

			public const int up_top_arrow_icon = 2131165211;

			public const int white_all_curved_background = 2131165212;

			/// <summary>
			/// white_top_curved_rect_with_line is the last drawable at 2131165213. After "white_",
			/// 't' beats 'a' of white_all_curved_background, so it is the highest drawable value.
			/// </summary>
			public const int white_top_curved_rect_with_line = 2131165213;
		}

		public partial class Font {
			/// <summary>
			/// AvenirNext_DemiBold and Montserrat_Regular are capitalised and take 2131230720 and
			/// 2131230721. muli_bold starts lowercase and comes third at 2131230722. Here the
			/// ordinal order happens to match plain alphabetical order.
			/// </summary>
			public const int AvenirNext_DemiBold = 2131230720;

			public const int Montserrat_Regular = 2131230721;

			public const int muli_bold = 2131230722;
		}

		public partial class Id {
			/// <summary>
			/// The Id class holds two runs. In the first run, the values 2131361792 to 2131361813
			/// go to capitalised names such as ALT, CTRL and TipsImageview, wherever those names
			/// appear in the listing. accelerate opens the lowercase names at 2131361814. So line
			/// order is not number order: ALT is listed between allStates and always yet holds the
			/// smallest Id value.
			/// </summary>
			public const int accelerate = 2131361814;

			/// <summary>
			/// accessibility_action_ sorts before accessibility_custom_ because 'a' precedes 'c'
			/// after the shared prefix. So the clickable span gets 2131361815, and the thirty-two
			/// custom actions, 0 to 31, start at 2131361816.
			/// </summary>
			public const int accessibility_action_clickable_span = 2131361815;

			/// <summary>
			/// The custom-action suffixes are compared as characters, not as numbers. _0 gets
			/// 2131361816 and _1 gets 2131361817. The next value goes to _10, because "10" begins
			/// with '1' and is longer than "1". The two-digit suffixes starting with 1 take
			/// 2131361818 to 2131361827, and only then does _2 appear.
			/// </summary>
			public const int accessibility_custom_action_0 = 2131361816;

			public const int accessibility_custom_action_1 = 2131361817;

			/// <summary>
			/// _10 is 2131361818, two above _0, even though ten steps would separate them if the
			/// suffix were read as a number. After "_1" the following character, '0', decides the
			/// order within the 1x group.
			/// </summary>
			public const int accessibility_custom_action_10 = 2131361818;

			public const int accessibility_custom_action_11 = 2131361819;

			public const int accessibility_custom_action_12 = 2131361820;

			public const int accessibility_custom_action_13 = 2131361821;

			public const int accessibility_custom_action_14 = 2131361822;

			public const int accessibility_custom_action_15 = 2131361823;

			public const int accessibility_custom_action_16 = 2131361824;

			public const int accessibility_custom_action_17 = 2131361825;

			public const int accessibility_custom_action_18 = 2131361826;

			public const int accessibility_custom_action_19 = 2131361827;

			/// <summary>
			/// Worked example: _2 is 2131361828, one more than _19 (2131361827) and one less than
			/// _20 (2131361829). Adding an index to accessibility_custom_action_0 therefore lands
			/// on the right member only for indexes 0 and 1. Every other action has to be taken by
			/// its name.
			/// </summary>
			public const int accessibility_custom_action_2 = 2131361828;

			public const int accessibility_custom_action_20 = 2131361829;

			public const int accessibility_custom_action_21 = 2131361830;

			public const int accessibility_custom_action_22 = 2131361831;

			public const int accessibility_custom_action_23 = 2131361832;

			public const int accessibility_custom_action_24 = 2131361833;

			public const int accessibility_custom_action_25 = 2131361834;

			public const int accessibility_custom_action_26 = 2131361835;

			public const int accessibility_custom_action_27 = 2131361836;

			public const int accessibility_custom_action_28 = 2131361837;

			public const int accessibility_custom_action_29 = 2131361838;

			/// <summary>
			/// _3 is 2131361839, right after _29 at 2131361838. It is followed by _30 and _31,
			/// because "3" is a prefix of "30" and "31" and so sorts ahead of them.
			/// </summary>
			public const int accessibility_custom_action_3 = 2131361839;

			/// <summary>
			/// _30 and _31 take 2131361840 and 2131361841. Only after them does _4 come, at
			/// 2131361842, since the first digit '3' sorts before '4' whatever follows it.
			/// </summary>
			public const int accessibility_custom_action_30 = 2131361840;

			public const int accessibility_custom_action_31 = 2131361841;

			/// <summary>
			/// _4 to _9 have no two-digit partners, because the suffixes stop at 31. So they run
			/// straight from 2131361842 to 2131361847, and _9 is the last accessibility id.
			/// </summary>
			public const int accessibility_custom_action_4 = 2131361842;

			public const int accessibility_custom_action_5 = 2131361843;

			public const int accessibility_custom_action_6 = 2131361844;

			public const int accessibility_custom_action_7 = 2131361845;

			public const int accessibility_custom_action_8 = 2131361846;

			public const int accessibility_custom_action_9 = 2131361847;

			/// <summary>
			/// action0 takes 2131361848, immediately after the last accessibility name. Against
			/// actionDown it wins because the digit '0' (code 48) is lower than 'D' (code 68).
			/// </summary>
			public const int action0 = 2131361848;

			public const int actionDown = 2131361849;

			/// <summary>
			/// actionDownUp extends actionDown, so the shorter name sorts first: actionDown is
			/// 2131361849 and actionDownUp is 2131361850.
			/// </summary>
			public const int actionDownUp = 2131361850;

			/// <summary>
			/// actions is listed here, before actionUp, yet holds 2131361869. At the seventh
			/// character, 'U' (code 85) and '_' (code 95) both come before 's' (code 115). So
			/// actionUp and all seventeen action_ names take 2131361851 to 2131361868 first, and
			/// actions gets the next number.
			/// </summary>
			public const int actions = 2131361869;

			/// <summary>
			/// actionUp, at 2131361851, comes before every action_ name because 'U' (code 85) is
			/// lower than '_' (code 95). That is why it appears in the middle of this listing but
			/// carries a number smaller than action_bar.
			/// </summary>
			public const int actionUp = 2131361851;

			/// <summary>
			/// action_bar and its six extensions, from _activity_content to _title, take 2131361852
			/// to 2131361858. They come before action_container because action_bar is a prefix of
			/// the extended names, and "bar" sorts ahead of "container" at 'b' against 'c'.
			/// </summary>
			public const int action_bar = 2131361852;

			public const int action_bar_activity_content = 2131361853;

			public const int action_bar_container = 2131361854;

			public const int action_bar_root = 2131361855;

			public const int action_bar_spinner = 2131361856;

			public const int action_bar_subtitle = 2131361857;

			public const int action_bar_title = 2131361858;

			public const int action_container = 2131361859;

			public const int action_context_bar = 2131361860;

			public const int action_divider = 2131361861;

			public const int action_image = 2131361862;

			public const int action_menu_divider = 2131361863;

			public const int action_menu_presenter = 2131361864;

			public const int action_mode_bar = 2131361865;

			public const int action_mode_bar_stub = 2131361866;

			public const int action_mode_close_button = 2131361867;

			public const int action_text = 2131361868;

			/// <summary>
			/// activity_chooser_view_content is 2131361870. After "acti", 'v' sorts after the 'o'
			/// of every action name, so it follows actions directly.
			/// </summary>
			public const int activity_chooser_view_content = 2131361870;
			/// <summary>
			/// add, at 2131361871, follows activity_chooser_view_content because "ad" sorts after
			/// "ac". It is also a prefix of addImageView and the add names after it, so it comes
			/// before all of them.
			/// </summary>
			public const int add = 2131361871;

			public const int addImageView = 2131361872;

			/// <summary>
			/// additionalFilterSpinner is listed before addTeamMemberTextView but holds 2131361874,
			/// one above it (2131361873). After "add", the uppercase 'T' (code 84) sorts ahead of
			/// the lowercase 'i' (code 105).
			/// </summary>
			public const int additionalFilterSpinner = 2131361874;

			public const int addTeamMemberTextView = 2131361873;

			public const int adjust_height = 2131361875;

			public const int adjust_width = 2131361876;

			public const int alertTitle = 2131361877;

			public const int aligned = 2131361878;

			public const int all = 2131361879;

			public const int allStates = 2131361880;

			/// <summary>
			/// ALT is listed among the 'al' names but holds 2131361792, the lowest Id value.
			/// All-capital names sort ahead of every lowercase name in ordinal comparison.
			/// </summary>
			public const int ALT = 2131361792;

			public const int always = 2131361881;

			public const int animateToEnd = 2131361882;

			public const int animateToStart = 2131361883;

			public const int annotationLayout = 2131361884;

			public const int annualPreviewWebview = 2131361885;

			/// <summary>
			/// anticipate is listed before antiClockwise but is 2131361887, while antiClockwise is
			/// 2131361886. After "anti", 'C' (code 67) sorts before 'c' (code 99).
			/// </summary>
			public const int anticipate = 2131361887;

			public const int antiClockwise = 2131361886;

			public const int applyButton = 2131361888;

			public const int approveLinearLayout = 2131361889;

			public const int arc = 2131361890;

			public const int arrowImageView = 2131361891;

			public const int asConfigured = 2131361892;
			/// <summary>
			/// async follows asConfigured: after "as", the capital 'C' of asConfigured sorts before
			/// the lowercase 'y'. That gives 2131361892 to asConfigured and 2131361893 to async.
			/// </summary>
			public const int async = 2131361893;

			public const int attachmentImageView = 2131361894;

			public const int attitudeAttachmentImageView = 2131361895;

			public const int attitudeDeleteAttachmentImageView = 2131361896;

			public const int attitudeDenoteImageView = 2131361897;

			public const int attitudeDivider = 2131361898;

			public const int attitudeEditText = 2131361899;

			public const int attitudeFileLinearLayout = 2131361900;

			public const int attitudeFileTextView = 2131361901;

			public const int attitudeFrameLayout = 2131361902;

			public const int attitudeImageLinearLayout = 2131361903;

			public const int attitudeMoreTextView = 2131361904;

			public const int attitudeReadMoreTextView = 2131361905;

			public const int attitudeRelativeLayout = 2131361906;

			public const int attitudeSendImageView = 2131361907;

			public const int attitudeSwitch = 2131361908;

			public const int attitudeTextView = 2131361909;

			public const int auto = 2131361910;

			public const int autoComplete = 2131361911;

			public const int autoCompleteToEnd = 2131361912;

			public const int autoCompleteToStart = 2131361913;

			public const int averageScoreByDayLabelTextView = 2131361914;

			public const int averageScoreByDayLinearLayout = 2131361915;

			public const int averageScoreByDayTextView = 2131361916;

			public const int averageScoreLabelTextView = 2131361917;

			public const int averageScoreLinearLayout = 2131361918;

			public const int averageScoreTextView = 2131361919;

			public const int axisLayout = 2131361920;

			public const int backArrowImageView = 2131361921;

			public const int backButton = 2131361922;

			public const int backFrameLayout = 2131361923;

			public const int background_image = 2131361924;

			public const int badgeCountTextView = 2131361925;

			public const int barrier = 2131361926;

			public const int baseline = 2131361927;

			/// <summary>
			/// beginning is listed ahead of beginOnFirstDraw but holds the higher number:
			/// 2131361929 against 2131361928. After "begin", 'O' (code 79) sorts before 'n' (code
			/// 110).
			/// </summary>
			public const int beginning = 2131361929;

			public const int beginOnFirstDraw = 2131361928;

			public const int bestChoice = 2131361930;

			public const int blocking = 2131361931;

			public const int bottom = 2131361932;

			/// <summary>
			/// BOTTOM_END, at 2131361793, sits in the capitalised range even though it is listed
			/// between bottom and bottom_labels. A lowercase bottom and an uppercase BOTTOM_END are
			/// unrelated members with unrelated numbers.
			/// </summary>
			public const int BOTTOM_END = 2131361793;

			public const int bottom_labels = 2131361933;

			/// <summary>
			/// BOTTOM_START follows BOTTOM_END at 2131361794. After the shared "BOTTOM_", 'E' sorts
			/// before 'S'.
			/// </summary>
			public const int BOTTOM_START = 2131361794;

			public const int bounce = 2131361934;

			public const int bounceBoth = 2131361935;

			public const int bounceEnd = 2131361936;

			public const int bounceStart = 2131361937;

			public const int browser_actions_header_text = 2131361938;

			/// <summary>
			/// browser_actions_menu_items is listed first among the menu names but is 2131361941.
			/// It comes after menu_item_icon (2131361939) and menu_item_text (2131361940) because,
			/// after "menu_item", '_' (code 95) sorts before 's' (code 115).
			/// </summary>
			public const int browser_actions_menu_items = 2131361941;

			public const int browser_actions_menu_item_icon = 2131361939;

			public const int browser_actions_menu_item_text = 2131361940;

			public const int browser_actions_menu_view = 2131361942;

			public const int btnDisconnect = 2131361943;

			public const int btnForTest = 2131361944;

			public const int buttonApply = 2131361945;

			public const int buttonDashboard = 2131361946;

			public const int buttonEmployeeDashboard = 2131361947;

			public const int buttonGetReport = 2131361948;

			public const int buttonPanel = 2131361949;

			public const int buttonSave = 2131361950;

			public const int buttonSend = 2131361951;

			public const int buttonSubmit = 2131361952;

			public const int buttonTriggerProcess = 2131361953;

			public const int buttonUpdate = 2131361954;

			public const int buttonVerify = 2131361955;

			public const int cache_measures = 2131361956;

			public const int cancel = 2131361957;

			public const int cancelButton = 2131361958;

			public const int cancelButtonLinearLayout = 2131361959;

			public const int cancelImageView = 2131361960;

			public const int cancel_action = 2131361961;

			public const int cancel_button = 2131361962;

			public const int caption = 2131361963;

			public const int cardViewNewPosts = 2131361964;

			public const int carryVelocity = 2131361965;

			public const int categoryRemarkEditText = 2131361966;

			public const int categorySpinner = 2131361967;

			public const int categoryTextView = 2131361968;

			public const int center = 2131361969;

			public const int center_horizontal = 2131361970;

			public const int center_vertical = 2131361971;

			public const int chain = 2131361972;

			public const int chains = 2131361973;

			public const int chartBehaviorLayout = 2131361974;

			public const int chartLegendScrollView = 2131361975;

			public const int chartOrganizationDateLinearLayout = 2131361976;

			public const int chartOrganizationScoreLinearLayout = 2131361977;

			public const int chartReportsDateLinearLayout = 2131361978;

			public const int chartReportsScoreLinearLayout = 2131361979;

			public const int chartTabLayout = 2131361980;

			public const int chartViewPager = 2131361981;

			public const int chartViewPagerLinearLayout = 2131361982;

			public const int checkBoxAnswer = 2131361983;

			public const int checkBoxComment = 2131361984;

			public const int checkBoxDepartment = 2131361985;

			public const int checkBoxSpark = 2131361986;

			public const int checkbox = 2131361987;

			public const int @checked = 2131361988;

			public const int chip = 2131361989;

			public const int chip1 = 2131361990;

			public const int chip2 = 2131361991;

			public const int chip3 = 2131361992;

			public const int chipGroup = 2131361993;

			public const int chipNestedScrollView = 2131361994;

			public const int chip_group = 2131361995;

			public const int chronometer = 2131361996;

			public const int circle_center = 2131361997;

			public const int clamp = 2131361998;

			public const int classificationSpinner = 2131361999;

			public const int classificationTextView = 2131362000;

			public const int clear_label = 2131362001;

			public const int clear_text = 2131362002;

			public const int clip_horizontal = 2131362003;

			public const int clip_vertical = 2131362004;

			public const int clockwise = 2131362005;

			public const int closeImageView = 2131362006;

			public const int closest = 2131362007;

			public const int cloudUrlEditText = 2131362008;

			public const int collapseActionView = 2131362009;

			public const int column = 2131362010;

			public const int column_reverse = 2131362011;

			public const int commentByTextView = 2131362012;

			public const int commentEditText = 2131362013;

			public const int commentImageView = 2131362014;

			public const int commentRelativeLayout = 2131362015;

			public const int commentScrollView = 2131362016;

			/// <summary>
			/// commentsRelativeLayout is listed before commentTextView but is 2131362018, one above
			/// it. After "comment", 'T' (code 84) sorts before 's' (code 115).
			/// </summary>
			public const int commentsRelativeLayout = 2131362018;

			public const int commentTextView = 2131362017;

			public const int confirm_button = 2131362019;

			public const int constraint = 2131362020;

			public const int container = 2131362021;

			public const int content = 2131362022;

			public const int contentPanel = 2131362023;

			public const int contentsFrameLayout = 2131362024;

			public const int contextualContainLinearLayout = 2131362025;

			public const int contextualLinearLayout = 2131362026;

			public const int contextualreportingRelativeLayout = 2131362027;

			public const int contiguous = 2131362028;

			public const int continuousVelocity = 2131362029;

			public const int coordinator = 2131362030;

			public const int cos = 2131362031;

			public const int counterclockwise = 2131362032;

			/// <summary>
			/// createdByTextView is listed before createSignatureButton but holds 2131362034
			/// against 2131362033. After "create", the capital 'S' sorts before the lowercase 'd'.
			/// </summary>
			public const int createdByTextView = 2131362034;

			public const int createSignatureButton = 2131362033;

			/// <summary>
			/// CTRL, at 2131361795, belongs to the capitalised range. It sorts after BOTTOM_START
			/// and before EmployeeImageView at 'C' against 'E'.
			/// </summary>
			public const int CTRL = 2131361795;

			public const int currentMonthTextView = 2131362035;

			public const int currentScoreDateTextView = 2131362036;

			public const int currentScoreTextView = 2131362037;

			public const int currentState = 2131362038;

			public const int custom = 2131362039;

			public const int customPanel = 2131362040;

			public const int cut = 2131362041;

			public const int dark = 2131362042;

			public const int darkTheme = 2131362043;

			public const int dashboardFrameLayout = 2131362044;

			public const int dataMarkerLayout = 2131362045;

			public const int dateReplyTextView = 2131362046;

			public const int dateTextView = 2131362047;

			public const int dateTimeTextView = 2131362048;

			public const int date_picker_actions = 2131362049;

			public const int decelerate = 2131362050;

			public const int decelerateAndComplete = 2131362051;

			public const int decor_content_parent = 2131362052;

			public const int default_activity_button = 2131362053;

			public const int deleteAttachmentImageView = 2131362054;

			public const int deleteLinearLayout = 2131362055;

			public const int deltaRelative = 2131362056;

			public const int departmenImageView = 2131362057;

			public const int departmentCountTextView = 2131362058;

			public const int departmentSpinner = 2131362059;

			public const int dependency_ordering = 2131362060;

			public const int descriptionLinearLayout = 2131362061;

			public const int descriptionMoreTextView = 2131362062;

			public const int descriptionReadMoreTextView = 2131362063;

			public const int descriptionTextView = 2131362064;

			public const int deselectAllTextView = 2131362065;

			public const int design_bottom_sheet = 2131362066;

			public const int design_menu_item_action_area = 2131362067;

			public const int design_menu_item_action_area_stub = 2131362068;

			public const int design_menu_item_text = 2131362069;

			public const int design_navigation_view = 2131362070;

			public const int detailReportingLinearLayout = 2131362071;

			public const int detailreportingRelativeLayout = 2131362072;

			public const int dialogTitleTextView = 2131362073;

			public const int dialog_button = 2131362074;

			public const int dimensions = 2131362075;

			public const int dimensionsElementRecyclerView = 2131362076;

			public const int direct = 2131362077;

			public const int directAverageScoreLinearLayout = 2131362078;

			public const int directCountLinearLayout = 2131362079;

			public const int directReportsByAverageScoreImageButton = 2131362080;

			public const int directReportsByAverageScoreLabelTextView = 2131362081;

			public const int disableHome = 2131362082;

			public const int disableIntraAutoTransition = 2131362083;

			public const int disablePostScroll = 2131362084;

			public const int disableScroll = 2131362085;

			public const int disjoint = 2131362086;

			public const int documentPreviewWebView = 2131362087;

			public const int done = 2131362088;

			public const int doughnutChartTabLayout = 2131362089;

			public const int doughnutChartViewPager = 2131362090;

			public const int doughnutChartViewPagerLinearLayout = 2131362091;

			public const int draftFrameLayout = 2131362092;

			public const int draftImageView = 2131362093;

			public const int dragAnticlockwise = 2131362094;

			public const int dragClockwise = 2131362095;

			public const int dragDown = 2131362096;

			public const int dragEnd = 2131362097;

			public const int dragLeft = 2131362098;

			public const int dragRight = 2131362099;

			public const int dragStart = 2131362100;

			public const int dragUp = 2131362101;

			public const int drawer_layout = 2131362102;

			public const int dropDownImageView = 2131362103;

			public const int dropdown_menu = 2131362104;

			public const int easeIn = 2131362105;

			public const int easeInOut = 2131362106;

			public const int easeOut = 2131362107;

			public const int east = 2131362108;

			public const int editLinearLayout = 2131362109;

			public const int editTextCity = 2131362110;

			public const int editTextCode = 2131362111;

			public const int editTextConfirmNewPassword = 2131362112;

			public const int editTextCurrentPassword = 2131362113;

			public const int editTextEmail = 2131362114;

			public const int editTextEmployeeID = 2131362115;

			public const int editTextFindDepartment = 2131362116;

			public const int editTextLeaveComment = 2131362117;

			public const int editTextMessage = 2131362118;

			public const int editTextNewPassword = 2131362119;

			public const int editTextPhoneNumber = 2131362120;

			public const int editTextRemark = 2131362121;

			public const int editTextSalary = 2131362122;

			public const int editTextSearchComment = 2131362123;

			public const int editTextState = 2131362124;

			public const int editTextSubject = 2131362125;

			public const int editTextZipCode = 2131362126;

			public const int edit_query = 2131362127;

			public const int elastic = 2131362128;

			public const int elementCheckBox = 2131362129;

			public const int emailEditText = 2131362130;

			public const int emailPreviewImageView = 2131362131;

			public const int emailPreviewRelativeLayout = 2131362132;

			public const int emailWebview = 2131362133;

			public const int employeeChildCommentImageView = 2131362134;

			/// <summary>
			/// EmployeeImageView and employeeImageView differ only in the case of the first letter.
			/// C# keeps them as two members: this one is 2131361796, in the capitalised range, and
			/// the lowercase one is 2131362135. Getting the case wrong compiles without error and
			/// yields the other id.
			/// </summary>
			public const int EmployeeImageView = 2131361796;

			public const int employeeImageView = 2131362135;

			public const int employeeNameChildCommentTextView = 2131362136;

			public const int employeeNameReplyTextView = 2131362137;

			public const int employeeNameTextView = 2131362138;

			public const int employeeReplyImageView = 2131362139;

			public const int employeesExpandableListView = 2131362140;

			public const int end = 2131362141;

			public const int endToStart = 2131362142;

			public const int end_padder = 2131362143;

			public const int enterAlways = 2131362144;

			public const int enterAlwaysCollapsed = 2131362145;

			public const int evaluationLinearLayout = 2131362146;

			public const int evaluationOptionsRelativeLayout = 2131362147;

			public const int evaluationOptionsSpinner = 2131362148;

			public const int evaluationTooltipImageButton = 2131362149;

			public const int evaluatorTextView = 2131362150;

			public const int evalutionRecyclerView = 2131362151;

			public const int eventBaseEvaluationLinearLayout = 2131362152;

			public const int eventBaselTrendLinearLayout = 2131362153;

			public const int exitUntilCollapsed = 2131362154;

			public const int expand_activities_button = 2131362155;

			public const int expanded_menu = 2131362156;

			public const int exportButton = 2131362157;

			public const int fade = 2131362158;

			public const int fileLinearLayout = 2131362159;

			public const int fileNameTextView = 2131362160;

			public const int fileRelativeLayout = 2131362161;

			public const int fileTextView = 2131362162;

			public const int fill = 2131362163;

			public const int fill_horizontal = 2131362164;

			public const int fill_vertical = 2131362165;

			public const int filled = 2131362166;

			/// <summary>
			/// FilterEmployeeListImageView is 2131361798, while FUNCTION is 2131361797. After 'F',
			/// the uppercase 'U' (code 85) sorts before the lowercase 'i' (code 105), so the
			/// all-capitals name comes first.
			/// </summary>
			public const int FilterEmployeeListImageView = 2131361798;

			public const int findEmployeeEditText = 2131362167;

			public const int findManagerEditText = 2131362168;

			public const int findTeamMemberEditText = 2131362169;

			public const int fitToContents = 2131362170;

			public const int @fixed = 2131362171;

			public const int flex_end = 2131362172;

			public const int flex_start = 2131362173;

			public const int flip = 2131362174;

			public const int floating = 2131362175;

			public const int forever = 2131362176;

			public const int fourBoxesLinearLayout = 2131362177;

			public const int fragment_container_view_tag = 2131362178;

			public const int frameLayoutA = 2131362179;

			public const int frameLayoutB = 2131362180;

			public const int frameLayoutC = 2131362181;

			public const int frameLayoutIP = 2131362182;

			public const int frameLayoutImage = 2131362183;

			public const int frameLayoutProfile = 2131362184;

			public const int frameLayoutRP = 2131362185;

			public const int frameLayoutSubmit = 2131362186;

			public const int frameLayoutSubmitComment = 2131362187;

			public const int frameLayoutSubmitRemark = 2131362188;

			public const int fromDateTextView = 2131362189;

			public const int frost = 2131362190;

			public const int frustrationAttachmentImageView = 2131362191;

			public const int frustrationDeleteAttachmentImageView = 2131362192;

			public const int frustrationFileNameTextView = 2131362193;

			public const int frustrationImageLinearLayout = 2131362194;

			public const int frustrationRemarkEditText = 2131362195;

			public const int frustrationRemarkLinearLayout = 2131362196;

			/// <summary>
			/// FUNCTION sits between CTRL-style capitals, at 2131361797, although it is listed
			/// among the lowercase 'f' and 'g' names.
			/// </summary>
			public const int FUNCTION = 2131361797;

			public const int generalAttachmentImageView = 2131362197;

			public const int generalCommentEditText = 2131362198;

			public const int generalDeleteAttachmentImageView = 2131362199;

			public const int generalDenoteImageView = 2131362200;

			public const int generalDivider = 2131362201;

			public const int generalEditText = 2131362202;

			public const int generalFileLinearLayout = 2131362203;

			public const int generalFileNameTextView = 2131362204;

			public const int generalFileTextView = 2131362205;

			public const int generalFrameLayout = 2131362206;

			public const int generalImageLinearLayout = 2131362207;

			public const int generalMoreTextView = 2131362208;

			public const int generalReadMoreTextView = 2131362209;

			public const int generalRelativeLayout = 2131362210;

			public const int generalSendImageView = 2131362211;

			public const int generalTextView = 2131362212;

			public const int generateReportRelativeLayout = 2131362213;

			public const int ghost_view = 2131362214;

			public const int ghost_view_holder = 2131362215;

			public const int givenByTextView = 2131362216;

			public const int gone = 2131362217;

			public const int graph = 2131362218;

			public const int graph_wrap = 2131362219;

			public const int gridLineLayout = 2131362220;

			public const int gridLinesLayout = 2131362221;

			public const int group_divider = 2131362222;

			public const int grouping = 2131362223;

			public const int groups = 2131362224;

			public const int guideline = 2131362225;

			public const int header_title = 2131362226;

			public const int hideable = 2131362227;

			public const int home = 2131362228;

			public const int homeAsUp = 2131362229;

			public const int honorRequest = 2131362230;

			public const int horizontal_only = 2131362231;

			public const int icon = 2131362232;

			/// <summary>
			/// icon_group and icon_only are listed before iconView but hold 2131362234 and
			/// 2131362235, while iconView is 2131362233. After "icon", 'V' (code 86) sorts before
			/// '_' (code 95).
			/// </summary>
			public const int icon_group = 2131362234;

			public const int icon_only = 2131362235;

			public const int iconView = 2131362233;

			public const int ifRoom = 2131362236;

			public const int ignore = 2131362237;

			public const int ignoreRequest = 2131362238;

			public const int image = 2131362239;

			public const int imageCountTextView = 2131362240;

			public const int imageLinearLayout = 2131362241;

			public const int imageViewArrow = 2131362242;

			public const int imageViewAttitude = 2131362243;

			public const int imageViewCancel = 2131362244;

			public const int imageViewDenote = 2131362245;

			public const int imageViewEdit = 2131362246;

			public const int imageViewExpand = 2131362247;

			public const int imageViewFail = 2131362248;

			public const int imageViewFlag = 2131362249;

			public const int imageViewIP = 2131362250;

			public const int imageViewIcon = 2131362251;

			public const int imageViewInactive = 2131362252;

			public const int imageViewLocationHistory = 2131362253;

			public const int imageViewMaintenance = 2131362254;

			public const int imageViewMark = 2131362255;

			public const int imageViewMyReact = 2131362256;

			public const int imageViewPassword = 2131362257;

			public const int imageViewPerformance = 2131362258;

			public const int imageViewProfile = 2131362259;

			/// <summary>
			/// imageViewProfile1 follows imageViewProfile because of the prefix rule, and comes
			/// before imageViewProfileMenu because '1' (code 49) sorts before 'M' (code 77). That
			/// gives 2131362259, 2131362260 and 2131362261.
			/// </summary>
			public const int imageViewProfile1 = 2131362260;

			public const int imageViewProfileMenu = 2131362261;

			/// <summary>
			/// imageViewReact and imageViewReact1 to 5 take 2131362262 to 2131362267 in a straight
			/// line. The bare name is a prefix of the numbered ones, and single digits compare in
			/// numeric order.
			/// </summary>
			public const int imageViewReact = 2131362262;

			public const int imageViewReact1 = 2131362263;

			public const int imageViewReact2 = 2131362264;

			public const int imageViewReact3 = 2131362265;

			public const int imageViewReact4 = 2131362266;

			public const int imageViewReact5 = 2131362267;

			public const int imageViewReports = 2131362268;

			public const int imageViewSearch = 2131362269;

			public const int imageViewShowHide = 2131362270;

			public const int imageViewStar = 2131362271;

			public const int imageViewSuccess = 2131362272;

			public const int imageViewSurveyView = 2131362273;

			public const int imageViewSyncError = 2131362274;

			public const int imageViewUserName = 2131362275;

			public const int imageViewUserName1 = 2131362276;

			public const int imageViewUserName2 = 2131362277;

			public const int imageViewcomments = 2131362278;

			public const int imageViewforConextual = 2131362279;

			public const int imageViewforDetail = 2131362280;

			public const int imageViewforRequest = 2131362281;

			public const int imageViewforScore = 2131362282;

			public const int imageViewforSummery = 2131362283;

			public const int imageViewspark = 2131362284;

			public const int immediateStop = 2131362285;

			public const int included = 2131362286;

			public const int info = 2131362287;

			public const int insert_connected_title = 2131362288;

			public const int insert_testmode_container = 2131362289;

			public const int insert_visual_container = 2131362290;

			public const int insert_visual_scrollview_container = 2131362291;

			public const int invisible = 2131362292;

			public const int inward = 2131362293;

			public const int italic = 2131362294;

			public const int item_touch_helper_previous_elevation = 2131362295;

			public const int jumpToEnd = 2131362296;

			public const int jumpToStart = 2131362297;

			public const int label = 2131362298;

			public const int labeled = 2131362299;

			public const int lastFilterLinearLayout = 2131362300;

			public const int lastGuidanceDateTextView = 2131362301;

			public const int layout = 2131362302;

			public const int layoutSparkitemLeft = 2131362303;

			public const int layoutToolbar = 2131362304;

			public const int left = 2131362305;

			public const int leftToRight = 2131362306;

			public const int legacy = 2131362307;

			public const int legendHeader = 2131362308;

			public const int legendItemsLayout = 2131362309;

			public const int legendLayout = 2131362310;

			public const int legendScrollView = 2131362311;

			public const int legendViewGroup = 2131362312;

			public const int light = 2131362313;

			public const int lightTheme = 2131362314;

			public const int likeLinearLayout = 2131362315;

			public const int line1 = 2131362316;

			public const int line3 = 2131362317;

			public const int linear = 2131362318;

			public const int linearLayout = 2131362319;

			public const int linearLayoutAboutUs = 2131362320;

			public const int linearLayoutAllQuesAns = 2131362321;

			public const int linearLayoutAllReact = 2131362322;

			public const int linearLayoutAzure = 2131362323;

			public const int linearLayoutButtons = 2131362324;

			public const int linearLayoutChangePassword = 2131362325;

			public const int linearLayoutChart = 2131362326;

			public const int linearLayoutChartCurrentMonth = 2131362327;

			public const int linearLayoutChartYearly = 2131362328;

			public const int linearLayoutCode = 2131362329;

			public const int linearLayoutComment = 2131362330;

			public const int linearLayoutContactSupport = 2131362331;

			public const int linearLayoutContextual = 2131362332;

			public const int linearLayoutDetail = 2131362333;

			public const int linearLayoutDetailScore = 2131362334;

			public const int linearLayoutDoughnutChartOrganizationDate = 2131362335;

			public const int linearLayoutDoughnutChartReportsDate = 2131362336;

			public const int linearLayoutEditSalary = 2131362337;

			public const int linearLayoutEditSalarySection = 2131362338;

			public const int linearLayoutGoogle = 2131362339;

			public const int linearLayoutInactive = 2131362340;

			public const int linearLayoutIndicator = 2131362341;

			public const int linearLayoutKnowledgeCenter = 2131362342;

			public const int linearLayoutLike = 2131362343;

			public const int linearLayoutLocation = 2131362344;

			public const int linearLayoutMain = 2131362345;

			public const int linearLayoutMoreReply = 2131362346;

			public const int linearLayoutNewFeatures = 2131362347;

			public const int linearLayoutParentComment = 2131362348;

			public const int linearLayoutParentCommentReacts = 2131362349;

			public const int linearLayoutProgress = 2131362350;

			public const int linearLayoutQuesAns = 2131362351;

			public const int linearLayoutQuestions = 2131362352;

			public const int linearLayoutReact1 = 2131362353;

			public const int linearLayoutReact2 = 2131362354;

			public const int linearLayoutReact3 = 2131362355;

			public const int linearLayoutReact4 = 2131362356;

			public const int linearLayoutReact5 = 2131362357;

			public const int linearLayoutRemark = 2131362358;

			public const int linearLayoutReply = 2131362359;

			public const int linearLayoutReplyCount = 2131362360;

			public const int linearLayoutReportData = 2131362361;

			public const int linearLayoutRequest = 2131362362;

			public const int linearLayoutRequestSpark = 2131362363;

			public const int linearLayoutRequestTrigger = 2131362364;

			public const int linearLayoutResources = 2131362365;

			public const int linearLayoutScore = 2131362366;

			public const int linearLayoutScoreReporting = 2131362367;

			public const int linearLayoutSearch = 2131362368;

			public const int linearLayoutSignOut = 2131362369;

			public const int linearLayoutSpark = 2131362370;

			public const int linearLayoutSparkPrivacy = 2131362371;

			public const int linearLayoutSparkReply = 2131362372;

			public const int linearLayoutSpecificDates = 2131362373;

			public const int linearLayoutSpinner = 2131362374;

			public const int linearLayoutSummery = 2131362375;

			public const int linearLayoutTop = 2131362376;

			public const int linearLayoutYearlyScore = 2131362377;

			public const int listMode = 2131362378;

			public const int list_item = 2131362379;

			public const int listen_mode_status = 2131362380;

			public const int localStorageTextView = 2131362381;

			public const int mainLinearLayout = 2131362382;

			public const int mainSparksLinearLayout = 2131362383;

			public const int mainTabLayout = 2131362384;

			public const int maintenanceAttachmentImageView = 2131362385;

			public const int maintenanceDeleteAttachmentImageView = 2131362386;

			public const int maintenanceDenoteImageView = 2131362387;

			public const int maintenanceDivider = 2131362388;

			public const int maintenanceEditText = 2131362389;

			public const int maintenanceFileLinearLayout = 2131362390;

			public const int maintenanceFileTextView = 2131362391;

			public const int maintenanceFrameLayout = 2131362392;

			public const int maintenanceImageLinearLayout = 2131362393;

			public const int maintenanceMoreTextView = 2131362394;

			public const int maintenanceReadMoreTextView = 2131362395;

			public const int maintenanceRelativeLayout = 2131362396;

			public const int maintenanceSendImageView = 2131362397;

			public const int maintenanceSwitch = 2131362398;

			public const int maintenanceTextView = 2131362399;

			public const int managerActionImageView = 2131362400;

			public const int managerActionSpinner = 2131362401;

			public const int managerActionTooltipImageButton = 2131362402;

			public const int managerActionTooltipRelativeLayout = 2131362403;

			public const int managerCheckBox = 2131362404;

			public const int managerDashboardTextView = 2131362405;

			public const int managerNameTextView = 2131362406;

			public const int managerRecyclerView = 2131362407;

			public const int masked = 2131362408;

			public const int match_constraint = 2131362409;

			public const int match_parent = 2131362410;

			public const int material_clock_display = 2131362411;

			public const int material_clock_face = 2131362412;

			public const int material_clock_hand = 2131362413;

			public const int material_clock_period_am_button = 2131362414;

			public const int material_clock_period_pm_button = 2131362415;

			public const int material_clock_period_toggle = 2131362416;

			public const int material_hour_text_input = 2131362417;

			public const int material_hour_tv = 2131362418;

			public const int material_label = 2131362419;

			public const int material_minute_text_input = 2131362420;

			public const int material_minute_tv = 2131362421;

			public const int material_textinput_timepicker = 2131362422;

			public const int material_timepicker_cancel_button = 2131362423;

			public const int material_timepicker_container = 2131362424;

			public const int material_timepicker_edit_text = 2131362425;

			public const int material_timepicker_mode_button = 2131362426;

			public const int material_timepicker_ok_button = 2131362427;

			public const int material_timepicker_view = 2131362428;

			public const int material_value_index = 2131362429;

			public const int media_actions = 2131362430;

			public const int media_controller_compat_view_tag = 2131362431;

			public const int message = 2131362432;

			public const int messageTextView = 2131362433;

			/// <summary>
			/// META, at 2131361799, is in the capitalised range. It comes after
			/// FilterEmployeeListImageView and before MywallChildComment, where 'E' (code 69) beats
			/// 'y' (code 121).
			/// </summary>
			public const int META = 2131361799;

			public const int middle = 2131362434;

			public const int mini = 2131362435;

			public const int mirror = 2131362436;

			public const int month_grid = 2131362437;

			public const int month_navigation_bar = 2131362438;

			public const int month_navigation_fragment_toggle = 2131362439;

			public const int month_navigation_next = 2131362440;

			public const int month_navigation_previous = 2131362441;

			public const int month_title = 2131362442;

			public const int motion_base = 2131362443;

			public const int mtrl_anchor_parent = 2131362444;

			public const int mtrl_calendar_day_selector_frame = 2131362445;

			public const int mtrl_calendar_days_of_week = 2131362446;

			public const int mtrl_calendar_frame = 2131362447;

			public const int mtrl_calendar_main_pane = 2131362448;

			public const int mtrl_calendar_months = 2131362449;

			public const int mtrl_calendar_selection_frame = 2131362450;

			public const int mtrl_calendar_text_input_frame = 2131362451;

			public const int mtrl_calendar_year_selector_frame = 2131362452;

			public const int mtrl_card_checked_layer_id = 2131362453;

			public const int mtrl_child_content_container = 2131362454;

			public const int mtrl_internal_children_alpha_tag = 2131362455;

			public const int mtrl_motion_snapshot_view = 2131362456;

			public const int mtrl_picker_fullscreen = 2131362457;

			public const int mtrl_picker_header = 2131362458;

			public const int mtrl_picker_header_selection_text = 2131362459;

			public const int mtrl_picker_header_title_and_selection = 2131362460;

			public const int mtrl_picker_header_toggle = 2131362461;

			public const int mtrl_picker_text_input_date = 2131362462;

			public const int mtrl_picker_text_input_range_end = 2131362463;

			public const int mtrl_picker_text_input_range_start = 2131362464;

			public const int mtrl_picker_title_text = 2131362465;

			public const int mtrl_view_tag_bottom_padding = 2131362466;

			public const int multiply = 2131362467;

			public const int myDirectReportsByAverageScoreLinearLayout = 2131362468;

			public const int myDirectReportsToDateImageButton = 2131362469;

			public const int myDirectReportsToDateLabelTextView = 2131362470;

			public const int myDirectReportsToDateLinearLayout = 2131362471;

			/// <summary>
			/// myDirectReportstoDateImageButton differs from myDirectReportsToDateImageButton
			/// (2131362469) only in the case of one letter in the middle. 'T' (code 84) sorts
			/// before 't' (code 116), so this name is 2131362472, after all three ToDate names.
			/// Both compile, so a case slip silently picks the other view id.
			/// </summary>
			public const int myDirectReportstoDateImageButton = 2131362472;

			public const int myDirectReportstoDateRelativeLayout = 2131362473;

			public const int myOrganizationByAverageScoreLinearLayout = 2131362474;

			public const int myOrganizationToDateImageButton = 2131362475;

			public const int myOrganizationToDateLabelTextView = 2131362476;

			public const int myOrganizationToDateLinearLayout = 2131362477;

			/// <summary>
			/// myOrganizationtoDateImageButton, at 2131362478, has the same near-twin pattern:
			/// myOrganizationToDateImageButton, with a capital T, is 2131362475. Three ToDate names
			/// sit between them.
			/// </summary>
			public const int myOrganizationtoDateImageButton = 2131362478;

			/// <summary>
			/// MywallChildComment and MywallParentComment are listed among the 'my' and 'n' names
			/// but hold 2131361800 and 2131361801, in the capitalised range. Starting with 'M',
			/// they come after META.
			/// </summary>
			public const int MywallChildComment = 2131361800;

			public const int MywallParentComment = 2131361801;

			public const int nameTextView = 2131362479;

			public const int navigation_bar_item_icon_view = 2131362480;

			public const int navigation_bar_item_labels_group = 2131362481;

			public const int navigation_bar_item_large_label_view = 2131362482;

			public const int navigation_bar_item_small_label_view = 2131362483;

			public const int navigation_header_container = 2131362484;

			public const int never = 2131362485;

			public const int neverCompleteToEnd = 2131362486;

			public const int neverCompleteToStart = 2131362487;

			public const int newSparkDataLinearLayout = 2131362488;

			public const int newSparkImageView = 2131362489;

			public const int newSparkLinearLayout = 2131362490;

			public const int newSparkRelativeLayout = 2131362491;

			public const int nextButton = 2131362492;

			public const int nextMonthImageView = 2131362493;

			public const int noDataTextView = 2131362494;

			public const int noScroll = 2131362495;

			public const int noState = 2131362496;

			public const int nonClickableLinearLayout = 2131362497;

			public const int none = 2131362498;

			public const int normal = 2131362499;

			public const int north = 2131362500;

			public const int notificationFrameLayout = 2131362501;

			public const int notificationLinearLayout = 2131362502;

			public const int notification_background = 2131362503;

			public const int notification_main_column = 2131362504;

			public const int notification_main_column_container = 2131362505;

			public const int nowrap = 2131362506;

			/// <summary>
			/// NO_DEBUG, at 2131361802, belongs to the capitalised range even though it is listed
			/// between nowrap and off.
			/// </summary>
			public const int NO_DEBUG = 2131361802;

			public const int off = 2131362507;

			public const int offlineEvaluationTextView = 2131362508;

			public const int offlineFrameLayout = 2131362509;

			public const int offlineSparkTextView = 2131362510;

			public const int offlineSyncLinearLayout = 2131362511;

			public const int okTextView = 2131362512;

			public const int on = 2131362513;

			public const int organizationAverageScoreLinearLayout = 2131362514;

			public const int organizationByAverageScoreImageButton = 2131362515;

			public const int organizationByAverageScoreLabelTextView = 2131362516;

			public const int organizationCountLinearLayout = 2131362517;

			public const int organizationNumberLabelTextView = 2131362518;

			public const int organizationNumberTextView = 2131362519;

			public const int organizationScoreLabelTextView = 2131362520;

			public const int organizationScoreLinearLayout = 2131362521;

			public const int organizationScoreTextView = 2131362522;

			public const int outline = 2131362523;

			public const int outward = 2131362524;

			public const int overshoot = 2131362525;

			public const int packed = 2131362526;

			public const int pairingViewFail = 2131362527;

			public const int pairing_mode_status = 2131362528;

			public const int parallax = 2131362529;

			public const int parent = 2131362530;

			public const int parentPanel = 2131362531;

			public const int parentRelative = 2131362532;

			public const int parent_matrix = 2131362533;

			public const int participateButton = 2131362534;

			public const int passwordEditText = 2131362535;

			public const int passwordImageView = 2131362536;

			public const int password_toggle = 2131362537;

			public const int path = 2131362538;

			public const int pathRelative = 2131362539;

			public const int peekHeight = 2131362540;

			public const int pendo_view_pager = 2131362541;

			public const int pendo_view_pager_container = 2131362542;

			public const int pendo_view_pager_content = 2131362543;

			public const int percent = 2131362544;

			public const int performanceAttachmentImageView = 2131362545;

			public const int performanceDeleteAttachmentImageView = 2131362546;

			public const int performanceDenoteImageView = 2131362547;

			public const int performanceDivider = 2131362548;

			public const int performanceEditText = 2131362549;

			public const int performanceFileLinearLayout = 2131362550;

			public const int performanceFileTextView = 2131362551;

			public const int performanceFrameLayout = 2131362552;

			public const int performanceImageLinearLayout = 2131362553;

			public const int performanceMoreTextView = 2131362554;

			public const int performanceReadMoreTextView = 2131362555;

			public const int performanceRelativeLayout = 2131362556;

			public const int performanceSendImageView = 2131362557;

			public const int performanceSwitch = 2131362558;

			public const int performanceTextView = 2131362559;

			public const int pickSignatureButton = 2131362560;

			public const int pin = 2131362561;

			public const int pnd_containerId = 2131362562;

			public const int pnd_tapOnDialogLayout = 2131362563;

			public const int pnd_tapOnDialogProgressBar = 2131362564;

			public const int position = 2131362565;

			public const int postLayout = 2131362566;

			public const int previewButton = 2131362567;

			public const int previewLinearLayout = 2131362568;

			public const int previousMonthImageView = 2131362569;

			public const int profileFrameLayout = 2131362570;

			public const int profileImageView = 2131362571;

			public const int profileName2TextView = 2131362572;

			public const int progressBar = 2131362573;

			public const int progressBar2 = 2131362574;

			public const int progressBarA = 2131362575;

			public const int progressBarB = 2131362576;

			public const int progressBarC = 2131362577;

			public const int progressBarIP = 2131362578;

			public const int progressBarRP = 2131362579;

			public const int progress_bar = 2131362580;

			public const int progress_circular = 2131362581;

			public const int progress_horizontal = 2131362582;

			public const int quesAnsViewFlipper = 2131362583;

			public const int radio = 2131362584;

			public const int radioButtonAnswer = 2131362585;

			public const int radioButtonPrivate = 2131362586;

			public const int radioButtonPublic = 2131362587;

			public const int ratio = 2131362588;

			public const int readIndicatorView = 2131362589;

			public const int readMoreTextView = 2131362590;

			public const int receiverImageView = 2131362591;

			public const int receiverNameTextView = 2131362592;

			public const int receiverTextView = 2131362593;

			public const int rectangles = 2131362594;

			public const int recyclerViewAllReact = 2131362595;

			public const int recyclerViewAnswer = 2131362596;

			public const int recyclerViewAttitude = 2131362597;

			public const int recyclerViewComment = 2131362598;

			public const int recyclerViewComments = 2131362599;

			public const int recyclerViewCountryCode = 2131362600;

			public const int recyclerViewDepartment = 2131362601;

			public const int recyclerViewDetailEvaluationScore = 2131362602;

			public const int recyclerViewEmployeeFilter = 2131362603;

			public const int recyclerViewLocation = 2131362604;

			public const int recyclerViewLocationHistory = 2131362605;

			public const int recyclerViewMaintenance = 2131362606;

			public const int recyclerViewMyRequest = 2131362607;

			public const int recyclerViewMyWall = 2131362608;

			public const int recyclerViewNotification = 2131362609;

			public const int recyclerViewPerformance = 2131362610;

			public const int recyclerViewReact = 2131362611;

			public const int recyclerViewSpark = 2131362612;

			public const int recyclerViewSparkReply = 2131362613;

			public const int recyclerViewSurvey = 2131362614;

			public const int recyclerViewTeamMembers = 2131362615;

			public const int recyclerViewYear = 2131362616;

			public const int recyclerviewCreateRequest = 2131362617;

			public const int rejectLinearLayout = 2131362618;

			public const int relativeLayout = 2131362619;

			public const int relativeLayoutA = 2131362620;

			public const int relativeLayoutAttitude = 2131362621;

			public const int relativeLayoutB = 2131362622;

			public const int relativeLayoutC = 2131362623;

			public const int relativeLayoutChildComment = 2131362624;

			public const int relativeLayoutCurrentRequest = 2131362625;

			public const int relativeLayoutIP = 2131362626;

			public const int relativeLayoutMain = 2131362627;

			public const int relativeLayoutMaintenance = 2131362628;

			public const int relativeLayoutMyRequest = 2131362629;

			public const int relativeLayoutNoEvaluationStatus = 2131362630;

			public const int relativeLayoutNoTrendStatus = 2131362631;

			public const int relativeLayoutPerformance = 2131362632;

			public const int relativeLayoutPrivateSpark = 2131362633;

			public const int relativeLayoutProfile = 2131362634;

			public const int relativeLayoutPublicSpark = 2131362635;

			public const int relativeLayoutQuestion = 2131362636;

			public const int relativeLayoutRP = 2131362637;

			public const int relativeLayoutTrandperent = 2131362638;

			public const int remarkDateTextView = 2131362639;

			public const int remarkEditText = 2131362640;

			public const int remarkTextView = 2131362641;

			public const int remarkTitleTextView = 2131362642;

			public const int remarksMoreTextView = 2131362643;

			public const int remarksTextView = 2131362644;

			public const int repeat = 2131362645;

			public const int replyImageView = 2131362646;

			public const int replyNameTextView = 2131362647;

			public const int replyRelativeLayout = 2131362648;

			public const int replyTextView = 2131362649;

			public const int reportsHistoryExpandableListView = 2131362650;

			public const int reportsNumberLabelTextView = 2131362651;

			public const int reportsNumberTextView = 2131362652;

			public const int reportsRelativeLayout = 2131362653;

			public const int reportsScoreLabelTextView = 2131362654;

			public const int reportsScoreLinearLayout = 2131362655;

			public const int reportsScoreTextView = 2131362656;

			/// <summary>
			/// RequestLinearLayout and RequestRelativeLayout hold 2131361803 and 2131361804. The Id
			/// class also declares requestLinearLayout and requestRelativeLayout, with a lowercase
			/// r, further down at 2131363591 and 2131363592. Each pair is two distinct members with
			/// different numbers.
			/// </summary>
			public const int RequestLinearLayout = 2131361803;

			public const int RequestRelativeLayout = 2131361804;

			public const int resetButton = 2131362657;

			public const int resetTextView = 2131362658;

			public const int reverseSawtooth = 2131362659;

			public const int right = 2131362660;

			public const int rightToLeft = 2131362661;

			public const int right_icon = 2131362662;

			public const int right_side = 2131362663;

			public const int rootLayout = 2131362664;

			public const int rotateLeft = 2131362665;

			public const int rounded = 2131362666;

			public const int roundedImageViewIPChartDirect = 2131362667;

			public const int roundedImageViewIPDChartDirect = 2131362668;

			public const int roundedImageViewIPDChartOrg = 2131362669;

			public const int roundedImageViewIPMyDirect = 2131362670;

			public const int roundedImageViewIPMyOrg = 2131362671;

			public const int row = 2131362672;

			public const int row_index_key = 2131362673;

			public const int row_reverse = 2131362674;

			public const int save_non_transition_alpha = 2131362675;

			public const int save_overlay_view = 2131362676;

			public const int sawtooth = 2131362677;

			public const int scale = 2131362678;

			public const int scoreImageView = 2131362679;

			public const int scoreLinearLayout = 2131362680;

			public const int scoreReportingRelativeLayout = 2131362681;

			public const int scoreSpinner = 2131362682;

			public const int scoreTextView = 2131362683;

			public const int screen = 2131362684;

			public const int scroll = 2131362685;

			public const int scrollIndicatorDown = 2131362686;

			public const int scrollIndicatorUp = 2131362687;

			public const int scrollView = 2131362688;

			public const int scrollable = 2131362689;

			public const int searchImageView = 2131362690;

			public const int searchRelativeLayout = 2131362691;

			public const int searchSparkEditText = 2131362692;

			public const int search_badge = 2131362693;

			public const int search_bar = 2131362694;

			public const int search_button = 2131362695;

			public const int search_close_btn = 2131362696;

			public const int search_edit_frame = 2131362697;

			public const int search_go_btn = 2131362698;

			public const int search_mag_icon = 2131362699;

			public const int search_plate = 2131362700;

			public const int search_src_text = 2131362701;

			public const int search_voice_btn = 2131362702;

			public const int secondEmployeeFrameLayout = 2131362703;

			public const int secondEmployeeImageView = 2131362704;

			public const int secondEmployeeNameTextView = 2131362705;

			public const int selectAllTextView = 2131362706;

			public const int selectDepartmentRelativeLayout = 2131362707;

			public const int selectNameLabelTextView = 2131362708;

			public const int selectTeamRelativeLayout = 2131362709;

			public const int selectYearRelativeLayout = 2131362710;

			public const int select_dialog_listview = 2131362711;

			public const int selected = 2131362712;

			public const int selection_type = 2131362713;

			public const int sendButton = 2131362714;

			public const int sendEmailButton = 2131362715;

			public const int sendEmailLinearLayout = 2131362716;

			public const int sendEmailSwitch = 2131362717;

			public const int sendImageView = 2131362718;

			public const int sendLinearLayout = 2131362719;

			public const int seriesLayout = 2131362720;

			public const int shareCommentSwitch = 2131362721;

			public const int sharedValueSet = 2131362722;

			public const int sharedValueUnset = 2131362723;

			/// <summary>
			/// SHIFT, at 2131361805, leads the capitalised 'S' names. After "SH", 'I' sorts before
			/// 'O' of the SHOW_ names.
			/// </summary>
			public const int SHIFT = 2131361805;

			public const int shortcut = 2131362724;

			public const int showCustom = 2131362725;

			public const int showHome = 2131362726;

			public const int showTitle = 2131362727;

			/// <summary>
			/// SHOW_ALL, SHOW_PATH and SHOW_PROGRESS take 2131361806 to 2131361808. 'A' beats 'P'
			/// first, then "PA" beats "PR".
			/// </summary>
			public const int SHOW_ALL = 2131361806;

			public const int SHOW_PATH = 2131361807;

			public const int SHOW_PROGRESS = 2131361808;

			public const int signInButton = 2131362728;

			/// <summary>
			/// signature_canvas is listed before signatureImageView but is 2131362732, while
			/// signatureImageView is 2131362729. After "signature", the uppercase 'I', 'L' and 'P'
			/// of the other three names all sort before '_'.
			/// </summary>
			public const int signature_canvas = 2131362732;

			public const int signature_line = 2131362733;

			public const int signature_prompt = 2131362734;

			public const int signatureImageView = 2131362729;

			public const int signatureLinearLayout = 2131362730;

			public const int signaturePadView = 2131362731;

			public const int sin = 2131362735;

			public const int skipCollapsed = 2131362736;

			public const int skipped = 2131362737;

			public const int slide = 2131362738;

			public const int snackbar_action = 2131362739;

			public const int snackbar_text = 2131362740;

			public const int snap = 2131362741;

			public const int snapMargins = 2131362742;

			public const int south = 2131362743;

			public const int space_around = 2131362744;

			public const int space_between = 2131362745;

			public const int spacer = 2131362746;

			public const int sparkButton = 2131362747;

			public const int sparkByTextView = 2131362748;

			public const int sparkEditText = 2131362749;

			public const int sparkForTextView = 2131362750;

			public const int sparkReceiverRecyclerView = 2131362751;

			public const int sparkRecyclerView = 2131362752;

			public const int sparkRelativeLayout = 2131362753;

			public const int sparkReply = 2131362754;

			public const int sparkRequestCardView = 2131362755;

			public const int sparkTextView = 2131362756;

			public const int sparksLinearLayout = 2131362757;

			public const int sparksRelativeLayout = 2131362758;

			public const int special_effects_controller_view_tag = 2131362759;

			public const int spinnerDashboard = 2131362760;

			public const int spinnerDimentions = 2131362761;

			public const int spinnerEmployees = 2131362762;

			public const int spinnerYears = 2131362763;

			public const int spline = 2131362764;

			public const int split_action_bar = 2131362765;

			public const int spread = 2131362766;

			public const int spread_inside = 2131362767;

			public const int spring = 2131362768;

			public const int square = 2131362769;

			public const int src_atop = 2131362770;

			public const int src_in = 2131362771;

			public const int src_over = 2131362772;

			public const int standard = 2131362773;

			public const int start = 2131362774;

			public const int startHorizontal = 2131362775;

			public const int startToEnd = 2131362776;

			public const int startVertical = 2131362777;

			public const int staticLayout = 2131362778;

			public const int staticPostLayout = 2131362779;

			/// <summary>
			/// status_bar_latest_event_content is listed first but holds 2131362781, and
			/// statusTextView holds 2131362780. After "status", 'T' (code 84) sorts before '_'
			/// (code 95).
			/// </summary>
			public const int status_bar_latest_event_content = 2131362781;

			public const int statusTextView = 2131362780;

			public const int stop = 2131362782;

			public const int stretch = 2131362783;

			public const int stripLinesLayout = 2131362784;

			public const int submenuarrow = 2131362785;

			public const int submitButton = 2131362786;

			public const int submitCloudUrlFrameLayout = 2131362787;

			public const int submitCommentFrameLayout = 2131362788;

			public const int submitFrameLayout = 2131362789;

			public const int submitLinearLayout = 2131362790;

			public const int submit_area = 2131362791;

			public const int summeryLinearLayout = 2131362792;

			public const int summeryreportingRelativeLayout = 2131362793;

			public const int supportScrollUp = 2131362794;

			public const int surveyEditText = 2131362795;

			public const int surveyExpandableListView = 2131362796;

			public const int surveyFrameLayout = 2131362797;

			public const int surveyTitleTextView = 2131362798;

			public const int switchCompatThemes = 2131362799;

			public const int switchSMSNotification = 2131362800;

			/// <summary>
			/// SYM and SyncImageview share 'S' and split on 'Y' (code 89) against 'y' (code 121).
			/// That gives 2131361809 to SYM and 2131361810 to SyncImageview.
			/// </summary>
			public const int SYM = 2131361809;

			public const int SyncImageview = 2131361810;

			public const int tabLayout = 2131362801;

			public const int tabLinearLayout = 2131362802;

			public const int tabMode = 2131362803;

			/// <summary>
			/// TipsImageview is listed before TOP_END but holds 2131361813, the last capitalised
			/// value. TOP_END and TOP_START take 2131361811 and 2131361812 because, after 'T', 'O'
			/// (code 79) sorts before 'i' (code 105).
			/// </summary>
			public const int TipsImageview = 2131361813;

			/// <summary>
			/// TOP_END and TOP_START split on 'E' against 'S' after "TOP_". So they are
			/// consecutive, at 2131361811 and 2131361812.
			/// </summary>
			public const int TOP_END = 2131361811;

			public const int TOP_START = 2131361812;

			public const int tag_accessibility_actions = 2131362804;

			public const int tag_accessibility_clickable_spans = 2131362805;

			public const int tag_accessibility_heading = 2131362806;

			public const int tag_accessibility_pane_title = 2131362807;

			public const int tag_on_apply_window_listener = 2131362808;

			public const int tag_on_receive_content_listener = 2131362809;

			public const int tag_on_receive_content_mime_types = 2131362810;

			public const int tag_screen_reader_focusable = 2131362811;

			public const int tag_state_description = 2131362812;

			public const int tag_transition_group = 2131362813;

			public const int tag_unhandled_key_event_manager = 2131362814;

			public const int tag_unhandled_key_listeners = 2131362815;

			public const int tag_window_insets_animation_callback = 2131362816;

			public const int teamDashboardTextView = 2131362817;

			public const int teamMemberNameTextView = 2131362818;

			public const int teamMemberStatusImageView = 2131362819;

			public const int teamMemberStatusLinearLayout = 2131362820;

			public const int teamMemberStatusSpinner = 2131362821;

			public const int teamMembersButton = 2131362822;

			public const int teamMembersRecyclerView = 2131362823;

			public const int teamNameTextView = 2131362824;

			public const int teamRecyclerView = 2131362825;

			public const int technicalIndicatorLayout = 2131362826;

			public const int test_checkbox_android_button_tint = 2131362827;

			public const int test_checkbox_app_button_tint = 2131362828;

			public const int test_radiobutton_android_button_tint = 2131362829;

			public const int test_radiobutton_app_button_tint = 2131362830;

			public const int text = 2131362831;

			public const int text2 = 2131362832;

			public const int textEnd = 2131362833;

			public const int textSpacerNoButtons = 2131362834;

			public const int textSpacerNoTitle = 2131362835;

			public const int textStart = 2131362836;

			public const int textTop = 2131362837;

			public const int textView = 2131362838;

			public const int textViewA = 2131362839;

			public const int textViewAFullText = 2131362840;

			public const int textViewAFullText1 = 2131362841;

			public const int textViewAFullText2 = 2131362842;

			public const int textViewAFullTextMinus = 2131362843;

			public const int textViewAFullTextMinus1 = 2131362844;

			public const int textViewAFullTextMinus2 = 2131362845;

			public const int textViewAFullTextPlus = 2131362846;

			public const int textViewAFullTextPlus1 = 2131362847;

			public const int textViewAFullTextPlus2 = 2131362848;

			public const int textViewAboutUs = 2131362849;

			public const int textViewAddSparkFor = 2131362850;

			public const int textViewAnimation = 2131362851;

			public const int textViewAnimationStatic = 2131362852;

			public const int textViewAnnualScore = 2131362853;

			public const int textViewAnnualScoreRemark = 2131362854;

			public const int textViewAnswer = 2131362855;

			public const int textViewAnswerNo = 2131362856;

			public const int textViewB = 2131362857;

			public const int textViewBFullText = 2131362858;

			public const int textViewBFullText1 = 2131362859;

			public const int textViewBFullText2 = 2131362860;

			public const int textViewBFullTextMinus = 2131362861;

			public const int textViewBFullTextMinus1 = 2131362862;

			public const int textViewBFullTextMinus2 = 2131362863;

			public const int textViewBFullTextPlus = 2131362864;

			public const int textViewBFullTextPlus1 = 2131362865;

			public const int textViewBFullTextPlus2 = 2131362866;

			public const int textViewBackAssessment = 2131362867;

			public const int textViewC = 2131362868;

			public const int textViewCFullText = 2131362869;

			public const int textViewCFullText1 = 2131362870;

			public const int textViewCFullText2 = 2131362871;

			public const int textViewCFullTextMinus = 2131362872;

			public const int textViewCFullTextMinus1 = 2131362873;

			public const int textViewCFullTextMinus2 = 2131362874;

			public const int textViewCFullTextPlus = 2131362875;

			public const int textViewCFullTextPlus1 = 2131362876;

			public const int textViewCFullTextPlus2 = 2131362877;

			public const int textViewCancel = 2131362878;

			public const int textViewCategoryName = 2131362879;

			public const int textViewChoosePicture = 2131362880;

			public const int textViewCode = 2131362881;

			public const int textViewComment = 2131362882;

			public const int textViewCommentLike = 2131362883;

			public const int textViewCommentReply = 2131362884;

			public const int textViewCount = 2131362885;

			public const int textViewCountryCode = 2131362886;

			public const int textViewCountryName = 2131362887;

			public const int textViewCurrentMonth = 2131362888;

			public const int textViewCurrentSalary = 2131362889;

			public const int textViewCurrentWeek = 2131362890;

			public const int textViewCurrentYear = 2131362891;

			public const int textViewCurrentYearRatings = 2131362892;

			public const int textViewDate = 2131362893;

			public const int textViewDateAnnualReport = 2131362894;

			public const int textViewDepartmentName = 2131362895;

			public const int textViewDescription = 2131362896;

			public const int textViewDeselectAll = 2131362897;

			public const int textViewDesignation = 2131362898;

			public const int textViewDimensionTitle = 2131362899;

			public const int textViewEmail = 2131362900;

			public const int textViewEmpName = 2131362901;

			public const int textViewEvaluationDate = 2131362902;

			public const int textViewEvaluationDescriptionqualifier = 2131362903;

			public const int textViewEvaluationStatus = 2131362904;

			public const int textViewEvaluator = 2131362905;

			public const int textViewForTestClickable = 2131362906;

			public const int textViewFromDate = 2131362907;

			public const int textViewGradA = 2131362908;

			public const int textViewGradA1 = 2131362909;

			public const int textViewGradA2 = 2131362910;

			public const int textViewGradAMinus = 2131362911;

			public const int textViewGradAMinus1 = 2131362912;

			public const int textViewGradAMinus2 = 2131362913;

			public const int textViewGradAPlus = 2131362914;

			public const int textViewGradAPlus1 = 2131362915;

			public const int textViewGradAPlus2 = 2131362916;

			public const int textViewGradB = 2131362917;

			public const int textViewGradB1 = 2131362918;

			public const int textViewGradB2 = 2131362919;

			public const int textViewGradBMinus = 2131362920;

			public const int textViewGradBMinus1 = 2131362921;

			public const int textViewGradBMinus2 = 2131362922;

			public const int textViewGradBPlus = 2131362923;

			public const int textViewGradBPlus1 = 2131362924;

			public const int textViewGradBPlus2 = 2131362925;

			public const int textViewGradC = 2131362926;

			public const int textViewGradC1 = 2131362927;

			public const int textViewGradC2 = 2131362928;

			public const int textViewGradCMinus = 2131362929;

			public const int textViewGradCMinus1 = 2131362930;

			public const int textViewGradCMinus2 = 2131362931;

			public const int textViewGradCPlus = 2131362932;

			public const int textViewGradCPlus1 = 2131362933;

			public const int textViewGradCPlus2 = 2131362934;

			public const int textViewGradIP = 2131362935;

			public const int textViewGradIP1 = 2131362936;

			public const int textViewGradIP2 = 2131362937;

			public const int textViewGradRP = 2131362938;

			public const int textViewGradRP1 = 2131362939;

			public const int textViewGradRP2 = 2131362940;

			public const int textViewHistory = 2131362941;

			public const int textViewIP = 2131362942;

			public const int textViewIPChartDirect = 2131362943;

			public const int textViewIPDChartDirect = 2131362944;

			public const int textViewIPDChartOrg = 2131362945;

			public const int textViewIPFullText = 2131362946;

			public const int textViewIPFullText1 = 2131362947;

			public const int textViewIPFullText2 = 2131362948;

			public const int textViewIPMyDirect = 2131362949;

			public const int textViewIPMyOrg = 2131362950;

			public const int textViewInTime = 2131362951;

			public const int textViewLastGeneralScoreRank = 2131362952;

			public const int textViewLastManagerAction = 2131362953;

			public const int textViewLastScoreSummary = 2131362954;

			public const int textViewLastYear = 2131362955;

			public const int textViewLastYearRatings = 2131362956;

			public const int textViewLocation = 2131362957;

			public const int textViewLocationTime = 2131362958;

			public const int textViewLogin = 2131362959;

			public const int textViewManagerAction = 2131362960;

			public const int textViewMandatory = 2131362961;

			public const int textViewMessage = 2131362962;

			public const int textViewMonthly = 2131362963;

			public const int textViewMoreReplied = 2131362964;

			public const int textViewMyDirectReportstoDate = 2131362965;

			public const int textViewMyOrganizationtoDate = 2131362966;

			public const int textViewMyReact = 2131362967;

			public const int textViewName = 2131362968;

			public const int textViewNoComments = 2131362969;

			public const int textViewNoData = 2131362970;

			public const int textViewNoEvaluationStatus = 2131362971;

			public const int textViewNoReport = 2131362972;

			public const int textViewNoTrendStatus = 2131362973;

			public const int textViewOutTime = 2131362974;

			public const int textViewProfileName = 2131362975;

			public const int textViewProfileNameMenu = 2131362976;

			public const int textViewQuestion = 2131362977;

			public const int textViewQuestionNo = 2131362978;

			public const int textViewRP = 2131362979;

			public const int textViewRPFullText = 2131362980;

			public const int textViewRPFullText1 = 2131362981;

			public const int textViewRPFullText2 = 2131362982;

			public const int textViewRateEmployee = 2131362983;

			public const int textViewReact1 = 2131362984;

			public const int textViewReact2 = 2131362985;

			public const int textViewReact3 = 2131362986;

			public const int textViewReact4 = 2131362987;

			public const int textViewReact5 = 2131362988;

			public const int textViewRemark = 2131362989;

			public const int textViewReplyCount = 2131362990;

			public const int textViewRequest = 2131362991;

			public const int textViewRequestType = 2131362992;

			public const int textViewResendSms = 2131362993;

			public const int textViewScore = 2131362994;

			public const int textViewScoreAnnual = 2131362995;

			public const int textViewScoreRank = 2131362996;

			public const int textViewScoreSummary = 2131362997;

			public const int textViewSelectAll = 2131362998;

			public const int textViewSparkFor = 2131362999;

			public const int textViewSpinner = 2131363000;

			public const int textViewStatus = 2131363001;

			public const int textViewTakePicture = 2131363002;

			public const int textViewTime = 2131363003;

			public const int textViewTimer = 2131363004;

			public const int textViewTitle = 2131363005;

			public const int textViewTitleIPDirect = 2131363006;

			public const int textViewTitleIPMyOrg = 2131363007;

			public const int textViewToDate = 2131363008;

			public const int textViewTotalQuestion = 2131363009;

			public const int textViewTotalReact = 2131363010;

			public const int textViewTrendDate = 2131363011;

			public const int textViewTrendDescriptionqualifier = 2131363012;

			public const int textViewTrendStatus = 2131363013;

			public const int textViewTriggerCompleted = 2131363014;

			public const int textViewUserName = 2131363015;

			public const int textViewValue1 = 2131363016;

			public const int textViewValue2 = 2131363017;

			public const int textViewValue3 = 2131363018;

			public const int textViewValue4 = 2131363019;

			public const int textViewValue5 = 2131363020;

			public const int textViewValue6 = 2131363021;

			public const int textViewValue7 = 2131363022;

			public const int textViewViewMoreComment = 2131363023;

			public const int textViewWeekly = 2131363024;

			public const int textViewYearName = 2131363025;

			public const int text_input_end_icon = 2131363026;

			public const int text_input_error_icon = 2131363027;

			public const int text_input_start_icon = 2131363028;

			public const int textinput_counter = 2131363029;

			public const int textinput_error = 2131363030;

			public const int textinput_helper_text = 2131363031;

			public const int textinput_placeholder = 2131363032;

			public const int textinput_prefix_text = 2131363033;

			public const int textinput_suffix_text = 2131363034;

			public const int textviewCreateRequestCurrent = 2131363035;

			public const int textviewCreateRequestHistory = 2131363036;

			public const int textviewDateAnnual = 2131363037;

			public const int textviewMyRequestCurrent = 2131363038;

			public const int textviewMyRequestHistory = 2131363039;

			public const int textviewTitle = 2131363040;

			public const int textviewTitle1 = 2131363041;

			public const int textviewTitle2 = 2131363042;

			public const int textviewTitle3 = 2131363043;

			public const int textviewTitle4 = 2131363044;

			public const int textviewTitle5 = 2131363045;

			public const int textviewTitle6 = 2131363046;

			public const int textviewTitle7 = 2131363047;

			public const int textviewTotalComment = 2131363048;

			public const int textviewTotalLike = 2131363049;

			public const int thumbLayout = 2131363050;

			public const int time = 2131363051;

			public const int title = 2131363052;

			public const int titleDividerNoCustom = 2131363053;

			public const int titleLayout = 2131363054;

			public const int titleRelativeLayout = 2131363055;

			public const int titleTextView = 2131363056;

			public const int title_template = 2131363057;

			public const int toDateTextView = 2131363058;

			public const int toggle = 2131363059;

			public const int toolbar = 2131363060;

			public const int toolbarLinearLayout = 2131363061;

			public const int tooltipTextView = 2131363062;

			public const int top = 2131363063;

			public const int topBarrier = 2131363064;

			/// <summary>
			/// top_labels is listed after topBarrier but is 2131363067, above topLinearLayout
			/// (2131363065) and topPanel (2131363066). Every uppercase letter after "top" sorts
			/// before '_'.
			/// </summary>
			public const int top_labels = 2131363067;

			public const int topLinearLayout = 2131363065;

			public const int topPanel = 2131363066;

			public const int totalCommentLinearLayout = 2131363068;

			public const int totalLikeLinearLayout = 2131363069;

			public const int touch_outside = 2131363070;

			/// <summary>
			/// transition_current_scene is listed before transitionToEnd and transitionToStart but
			/// holds 2131363073, while they hold 2131363071 and 2131363072. 'T' sorts before '_'
			/// after "transition".
			/// </summary>
			public const int transition_current_scene = 2131363073;

			public const int transition_layout_save = 2131363074;

			public const int transition_position = 2131363075;

			public const int transition_scene_layoutid_cache = 2131363076;

			public const int transition_transform = 2131363077;

			public const int transitionToEnd = 2131363071;

			public const int transitionToStart = 2131363072;

			public const int trendTooltipImageButton = 2131363078;

			public const int trendingImageView = 2131363079;

			public const int trendingImageView1 = 2131363080;

			public const int trendingImageView2 = 2131363081;

			public const int trendingImageView3 = 2131363082;

			public const int trendingImageView4 = 2131363083;

			public const int trendingImageView5 = 2131363084;

			public const int trendingImageView6 = 2131363085;

			public const int trendingImageView7 = 2131363086;

			public const int trendingSpinner = 2131363087;

			public const int triangle = 2131363088;

			public const int triggerRequestCardView = 2131363089;

			public const int typeTextView = 2131363090;

			public const int unapprovedSparkRecyclerView = 2131363091;

			public const int unapprovedSparksFrameLayout = 2131363092;

			public const int unaprrovedSparksCountTextView = 2131363093;

			public const int @unchecked = 2131363094;

			public const int uniform = 2131363095;

			public const int unlabeled = 2131363096;

			public const int up = 2131363097;

			public const int useLogo = 2131363098;

			public const int userNameEditText = 2131363099;

			public const int userNameImageView = 2131363100;

			public const int vertical_only = 2131363101;

			public const int view1 = 2131363102;

			public const int viewFlipper = 2131363103;

			public const int viewPagerAssessment = 2131363104;

			public const int viewSwitcher = 2131363105;

			public const int view_offset_helper = 2131363106;

			public const int view_transition = 2131363107;

			public const int view_tree_lifecycle_owner = 2131363108;

			public const int view_tree_saved_state_registry_owner = 2131363109;

			public const int view_tree_view_model_store_owner = 2131363110;

			public const int visible = 2131363111;

			public const int visible_removing_fragment_view_tag = 2131363112;

			public const int webView = 2131363113;

			public const int webViewFrameLayout = 2131363114;

			public const int webViewProgressBar = 2131363115;

			public const int webview = 2131363116;

			public const int west = 2131363117;

			public const int wide = 2131363118;

			public const int widgetLinearLayout = 2131363119;

			public const int withText = 2131363120;

			public const int withinBounds = 2131363121;

			public const int wrap = 2131363122;

			public const int wrap_content = 2131363123;

			public const int wrap_content_constrained = 2131363124;

			public const int wrap_reverse = 2131363125;

			public const int x_left = 2131363126;

			public const int x_right = 2131363127;

			public const int yearRecyclerView = 2131363128;

			public const int yearTextView = 2131363129;

			public const int yearTitleTextView = 2131363130;

			/// <summary>
			/// zero_corner_chip is the last name in the first Id run, at 2131363131. It starts with
			/// 'z', so no lowercase name in that run sorts after it.
			/// </summary>
			public const int zero_corner_chip = 2131363131;

			/// <summary>
			/// The app identifiers below were added after that block. They continue from 2131363132
			/// in ordinal order of their own names, so every number above stays as it was.
			/// </summary>
			public const int ActionButton = 2131363132;

			/// <summary>
			/// AssessmentDateTextView and AssessorTextView share "Assess" and split on 'm' against
			/// 'o'. That gives 2131363133 and 2131363134.
			/// </summary>
			public const int AssessmentDateTextView = 2131363133;

			public const int AssessorTextView = 2131363134;

			public const int AttachmentImageView = 2131363135;

			public const int Avatar = 2131363136;

			public const int AvatarChildImageView = 2131363137;

			/// <summary>
			/// BackArrowImageView is 2131363138. The first Id run holds backArrowImageView, with a
			/// lowercase b, at 2131361921, and arrowBackview appears further on at 2131363336.
			/// These are three separate members with three separate numbers.
			/// </summary>
			public const int BackArrowImageView = 2131363138;

			public const int CancelButton = 2131363139;

			public const int CategoryDateTimeTextView = 2131363140;

			public const int ChildCommentEditText = 2131363141;

			public const int ChildCommentLinearLayout = 2131363142;

			public const int ChildName = 2131363143;

			public const int CloudUrlEditText = 2131363144;

			public const int CommentEditText = 2131363145;

			public const int CurrentYearTextView = 2131363146;

			/// <summary>
			/// DateTextView, at 2131363147, has a lowercase twin, dateTextView, at 2131362047. Case
			/// alone decides which of the two ids a reference gets.
			/// </summary>
			public const int DateTextView = 2131363147;

			public const int DateTimeSentToEmployee = 2131363148;

			public const int DeleteAttachmentImageView = 2131363149;

			public const int DescriptionLinearLayout = 2131363150;

			public const int DescriptionMoreTextView = 2131363151;

			public const int DescriptionReadMoreTextView = 2131363152;

			public const int DescriptionTextView = 2131363153;

			public const int EmployeeNameChildCommentTextView = 2131363154;

			public const int EmployeeNameTextView = 2131363155;

			public const int EmployeeReplyImageView = 2131363156;

			public const int FileNameTextView = 2131363157;

			/// <summary>
			/// FrameLayoutA to FrameLayoutRP take 2131363158 to 2131363162. The first run's
			/// frameLayoutA to frameLayoutRP, with a lowercase f, hold 2131362179 onward, and
			/// frameLayoutImage sits among them.
			/// </summary>
			public const int FrameLayoutA = 2131363158;

			public const int FrameLayoutB = 2131363159;

			public const int FrameLayoutC = 2131363160;

			public const int FrameLayoutIP = 2131363161;

			public const int FrameLayoutRP = 2131363162;

			public const int FrameLayoutSubmitComment = 2131363163;

			public const int FrustrationAttachmentImageView = 2131363164;

			public const int FrustrationDeleteAttachmentImageView = 2131363165;

			public const int FrustrationFileNameTextView = 2131363166;

			public const int FrustrationRemarkEditText = 2131363167;

			public const int FrustrationRemarkLinearLayout = 2131363168;

			/// <summary>
			/// The FullText names order their grade parts Minus, Plus, then none: 'M' (code 77)
			/// sorts before 'P' (code 80), which sorts before 'T' (code 84) of the bare "TextView".
			/// So FullTextATextView is 2131363175, after FullTextAPlusTextView2 at 2131363174.
			/// </summary>
			public const int FullTextAMinusTextView = 2131363169;

			public const int FullTextAMinusTextView1 = 2131363170;

			public const int FullTextAMinusTextView2 = 2131363171;

			public const int FullTextAPlusTextView = 2131363172;

			public const int FullTextAPlusTextView1 = 2131363173;

			public const int FullTextAPlusTextView2 = 2131363174;

			public const int FullTextATextView = 2131363175;

			public const int FullTextATextView1 = 2131363176;

			public const int FullTextATextView2 = 2131363177;

			public const int FullTextBMinusTextView = 2131363178;

			public const int FullTextBMinusTextView1 = 2131363179;

			public const int FullTextBMinusTextView2 = 2131363180;

			public const int FullTextBPlusTextView = 2131363181;

			public const int FullTextBPlusTextView1 = 2131363182;

			public const int FullTextBPlusTextView2 = 2131363183;

			public const int FullTextBTextView = 2131363184;

			public const int FullTextBTextView1 = 2131363185;

			public const int FullTextBTextView2 = 2131363186;

			public const int FullTextCMinusTextView = 2131363187;

			public const int FullTextCMinusTextView1 = 2131363188;

			public const int FullTextCMinusTextView2 = 2131363189;

			public const int FullTextCPlusTextView = 2131363190;

			public const int FullTextCPlusTextView1 = 2131363191;

			public const int FullTextCPlusTextView2 = 2131363192;

			public const int FullTextCTextView = 2131363193;

			public const int FullTextCTextView1 = 2131363194;

			public const int FullTextCTextView2 = 2131363195;

			public const int FullTextIPTextView = 2131363196;

			public const int FullTextIPTextView1 = 2131363197;

			public const int FullTextIPTextView2 = 2131363198;

			public const int FullTextRPTextView = 2131363199;

			public const int FullTextRPTextView1 = 2131363200;

			public const int FullTextRPTextView2 = 2131363201;

			public const int GeneralAttachmentImageView = 2131363202;

			public const int GeneralCommentEditText = 2131363203;

			public const int GeneralDateTimeTextView = 2131363204;

			public const int GeneralDeleteAttachmentImageView = 2131363205;

			public const int GeneralFileNameTextView = 2131363206;

			public const int GivenByTextView = 2131363207;

			/// <summary>
			/// The Grad names follow the same Minus, Plus, plain order, so GradATextView is
			/// 2131363214. In the first run, textViewGradA is a prefix of its Minus and Plus forms
			/// and comes first at 2131362908. Only the name's shape causes the opposite order.
			/// </summary>
			public const int GradAMinusTextView = 2131363208;

			public const int GradAMinusTextView1 = 2131363209;

			public const int GradAMinusTextView2 = 2131363210;

			public const int GradAPlusTextView = 2131363211;

			public const int GradAPlusTextView1 = 2131363212;

			public const int GradAPlusTextView2 = 2131363213;

			public const int GradATextView = 2131363214;

			public const int GradATextView1 = 2131363215;

			public const int GradATextView2 = 2131363216;

			public const int GradBMinusTextView = 2131363217;

			public const int GradBMinusTextView1 = 2131363218;

			public const int GradBMinusTextView2 = 2131363219;

			public const int GradBPlusTextView = 2131363220;

			public const int GradBPlusTextView1 = 2131363221;

			public const int GradBPlusTextView2 = 2131363222;

			public const int GradBTextView = 2131363223;

			public const int GradBTextView1 = 2131363224;

			public const int GradBTextView2 = 2131363225;

			public const int GradCMinusTextView = 2131363226;

			public const int GradCMinusTextView1 = 2131363227;

			public const int GradCMinusTextView2 = 2131363228;

			public const int GradCPlusTextView = 2131363229;

			public const int GradCPlusTextView1 = 2131363230;

			public const int GradCPlusTextView2 = 2131363231;

			public const int GradCTextView = 2131363232;

			public const int GradCTextView1 = 2131363233;

			public const int GradCTextView2 = 2131363234;

			public const int GradIPTextView = 2131363235;

			public const int GradIPTextView1 = 2131363236;

			public const int GradIPTextView2 = 2131363237;

			public const int GradRPTextView = 2131363238;

			public const int GradRPTextView1 = 2131363239;

			public const int GradRPTextView2 = 2131363240;

			public const int Image = 2131363241;

			public const int ImageCountTextView = 2131363242;

			public const int ImageViewIP = 2131363243;

			public const int LastYearTextView = 2131363244;

			public const int LikeLayout = 2131363245;

			public const int LikeTextView = 2131363246;

			/// <summary>
			/// LinearLayout0 to LinearLayout3 take 2131363247 to 2131363250, ahead of
			/// LinearLayoutDoughnutChartDirectReport at 2131363251. Digits sort before letters.
			/// </summary>
			public const int LinearLayout0 = 2131363247;

			public const int LinearLayout1 = 2131363248;

			public const int LinearLayout2 = 2131363249;

			public const int LinearLayout3 = 2131363250;

			public const int LinearLayoutDoughnutChartDirectReport = 2131363251;

			/// <summary>
			/// LinearLayoutIndicator is 2131363252 and is a prefix of
			/// LinearLayoutIndicatorDirectReport, which takes 2131363253. The first run also has
			/// linearLayoutIndicator, with a lowercase l, at 2131362341.
			/// </summary>
			public const int LinearLayoutIndicator = 2131363252;

			public const int LinearLayoutIndicatorDirectReport = 2131363253;

			public const int MainLinearLayout = 2131363254;

			public const int MessageText = 2131363255;

			public const int MoreRepliedTextView = 2131363256;

			public const int MoreReplyLinearLayout = 2131363257;

			public const int MyWallLike = 2131363258;

			public const int MyWallLikeImageView = 2131363259;

			public const int MyWallLikeTextView = 2131363260;

			/// <summary>
			/// MyWallTotalCommentTextView, at 2131363261, comes before MyWallTotalComments, at
			/// 2131363262. After "MyWallTotalComment", 'T' (code 84) sorts before 's' (code 115).
			/// </summary>
			public const int MyWallTotalCommentTextView = 2131363261;

			public const int MyWallTotalComments = 2131363262;

			public const int MyWallTotalReact = 2131363263;

			public const int MyWallTotalReactTextView = 2131363264;

			public const int NameTextView = 2131363265;

			public const int NextButton = 2131363266;

			public const int OfflineEvaluationTextView = 2131363267;

			public const int OfflineSparkTextView = 2131363268;

			public const int ProgressBarA = 2131363269;

			public const int ProgressBarB = 2131363270;

			public const int ProgressBarC = 2131363271;

			public const int ProgressBarIP = 2131363272;

			public const int ProgressBarRP = 2131363273;

			public const int QuesAnsViewFlipper = 2131363274;

			public const int ReactImageView = 2131363275;

			public const int ReactImageView2 = 2131363276;

			public const int ReactImageView3 = 2131363277;

			public const int ReadMoreTextView = 2131363278;

			public const int RecyclerViewAllReact = 2131363279;

			public const int RelativeLayoutA = 2131363280;

			public const int RelativeLayoutB = 2131363281;

			public const int RelativeLayoutC = 2131363282;

			public const int RelativeLayoutIP = 2131363283;

			public const int RelativeLayoutRP = 2131363284;

			public const int Remark = 2131363285;

			public const int RemarkTitleTextView = 2131363286;

			public const int RemarksTextView = 2131363287;

			public const int ReplyNameTextView = 2131363288;

			public const int ReplyTextView = 2131363289;

			public const int ReportName = 2131363290;

			/// <summary>
			/// RoundedImageViewIPCDReport, at 2131363291, comes before RoundedImageViewIPCDirect,
			/// at 2131363292. After "IPCD", 'R' (code 82) sorts before 'i' (code 105).
			/// </summary>
			public const int RoundedImageViewIPCDReport = 2131363291;

			public const int RoundedImageViewIPCDirect = 2131363292;

			public const int RoundedImageViewIPDCDirect = 2131363293;

			public const int RoundedImageViewIPDChartOrg = 2131363294;

			public const int ScoreTextView = 2131363295;

			public const int SecondEmployeeFrameLayout = 2131363296;

			public const int SecondEmployeeImageView = 2131363297;

			public const int SecondEmployeeTextView = 2131363298;

			public const int ShareCommentSwitch = 2131363299;

			public const int SparkByProfilerRoundedImageView = 2131363300;

			public const int SparksLinearLayout = 2131363301;

			public const int SparksNoDataTextView = 2131363302;

			/// <summary>
			/// Status and SubmitButton split on the second character, 't' against 'u'. That gives
			/// 2131363303 and 2131363304.
			/// </summary>
			public const int Status = 2131363303;

			public const int SubmitButton = 2131363304;

			public const int SubmitCloudUrlFrameLayout = 2131363305;

			public const int SurveyRecyclerView = 2131363306;

			public const int TenantSuperVisorProfileTextView = 2131363307;

			public const int TextViewAChart = 2131363308;

			public const int TextViewBChart = 2131363309;

			public const int TextViewCChart = 2131363310;

			public const int TextViewCurrentYear = 2131363311;

			public const int TextViewCurrentYearRatings = 2131363312;

			public const int TextViewIPChart = 2131363313;

			public const int TextViewIPChartDirect = 2131363314;

			public const int TextViewIPChartReport = 2131363315;

			public const int TextViewIPDChartDirect = 2131363316;

			public const int TextViewIPDChartOrg = 2131363317;

			public const int TextViewLastGeneralScoreRank = 2131363318;

			public const int TextViewLastScoreSummary = 2131363319;

			public const int TextViewLastYear = 2131363320;

			public const int TextViewLastYearRatings = 2131363321;

			public const int TextViewMyDirectReportstoDate = 2131363322;

			public const int TextViewMyOrganizationtoDate = 2131363323;

			public const int TextViewNoReport = 2131363324;

			public const int TextViewProfileName = 2131363325;

			public const int TextViewRPChart = 2131363326;

			public const int TextViewRemark = 2131363327;

			public const int TextViewTriggerCompleted = 2131363328;

			public const int TitleRelativeLayout = 2131363329;

			public const int TitleTextView = 2131363330;

			public const int TotalLikeTextView = 2131363331;

			/// <summary>
			/// TotalReactLayout is the last capitalised name in the second run, at 2131363332.
			/// </summary>
			public const int TotalReactLayout = 2131363332;

			/// <summary>
			/// addSparkAssigneeChipGroup opens the lowercase names of the second run at 2131363333,
			/// one above TotalReactLayout.
			/// </summary>
			public const int addSparkAssigneeChipGroup = 2131363333;

			public const int allQuesAnsLinearLayout = 2131363334;

			public const int answerRecyclerView = 2131363335;

			public const int arrowBackview = 2131363336;

			public const int assigneeChipNestedScrollView = 2131363337;

			public const int attitudeFileImageLinearLayout = 2131363338;

			public const int attitudeImageView = 2131363339;

			public const int attitudeReadMoreButton = 2131363340;

			public const int attitudeRecyclerView = 2131363341;

			public const int attitude_denote = 2131363342;

			public const int attitude_divider = 2131363343;

			public const int attitude_moretext = 2131363344;

			public const int attitude_readmore = 2131363345;

			public const int attitude_relative = 2131363346;

			public const int attitude_text = 2131363347;

			/// <summary>
			/// averageScore_textView, at 2131363348, differs from the first run's
			/// averageScoreTextView by an underscore and a lowercase t. The two are distinct
			/// members with distinct ids.
			/// </summary>
			public const int averageScore_textView = 2131363348;

			public const int backAssessmentTextView = 2131363349;

			public const int badgeCount = 2131363350;

			public const int btnLogin = 2131363351;

			public const int btn_export_report = 2131363352;

			public const int buttonReset = 2131363353;

			public const int button_back = 2131363354;

			public const int button_dialog_select_manager_apply = 2131363355;

			public const int button_submit = 2131363356;

			public const int button_teamMembers = 2131363357;

			public const int cardview_New_Posts = 2131363358;

			public const int category_textView = 2131363359;

			public const int chartLinearLayout = 2131363360;

			public const int chartLinearLayoutCurrentMonth = 2131363361;

			public const int chartLinearLayoutYearly = 2131363362;

			/// <summary>
			/// checkBox_Answer is 2131363363. The first run's checkBoxAnswer, without the
			/// underscore, is 2131361983.
			/// </summary>
			public const int checkBox_Answer = 2131363363;

			public const int chkManager = 2131363364;

			public const int civProfilePic = 2131363365;

			public const int classification_textView = 2131363366;

			public const int commentCheckbox = 2131363367;

			public const int commentby_text = 2131363368;

			public const int containerLinearLayoutDashboard = 2131363369;

			public const int contextalContainLinearLayout = 2131363370;

			public const int createdByNameTextView = 2131363371;

			public const int currentMonth = 2131363372;

			public const int currentScore_textView = 2131363373;

			public const int currentScoredate_textView = 2131363374;

			public const int currentYear_textView = 2131363375;

			public const int dateTime_textView = 2131363376;

			public const int date_text = 2131363377;

			public const int del_react_id = 2131363378;

			public const int denote_Imageview = 2131363379;

			public const int dialogDataEditText = 2131363380;

			public const int dimension_title = 2131363381;

			public const int directReportsByAverageScoreLinearLayout = 2131363382;

			public const int editTextDialogAttachmentChooserCloudUrl = 2131363383;

			public const int editTextEditCommentFragmentDialogAttitude = 2131363384;

			public const int editTextEditCommentFragmentDialogMaintenance = 2131363385;

			public const int editTextEditCommentFragmentDialogOtherCAD = 2131363386;

			public const int editTextEditCommentFragmentDialogPerformance = 2131363387;

			public const int editText_AttachmentChooserDialog_cloudUrl = 2131363388;

			public const int editText_EditSparkDialog_spark = 2131363389;

			public const int editText_comment = 2131363390;

			public const int editText_findTeamMember = 2131363391;

			public const int edittext_add_spark = 2131363392;

			public const int edittext_dialog_manager_remark = 2131363393;

			public const int edittext_dialog_select_manager = 2131363394;

			public const int edittext_dialog_spark_remark = 2131363395;

			public const int edt_cloud_url = 2131363396;

			public const int employeesSpinner = 2131363397;

			public const int evaluation_bot_tooltip = 2131363398;

			public const int evaluator_text = 2131363399;

			public const int expandable_toggle_button = 2131363400;

			public const int findManager = 2131363401;

			public const int fl_submit_cloud_url = 2131363402;

			public const int fl_submit_comment = 2131363403;

			public const int fragmentOfflineSyncPlaceHolderFrameLayout = 2131363404;

			public const int frameLayoutDialogAttachmentChooserCloudUrlSubmit = 2131363405;

			public const int frameLayoutEditCommentFragmentDialogSubmit = 2131363406;

			public const int frameLayout_AttachmentChooserDialog_done = 2131363407;

			public const int frameLayout_EditSparkDialog_submit_comment = 2131363408;

			public const int framelayout_item_spark_remark = 2131363409;

			/// <summary>
			/// The full_text_view names start with the non_reporting triple at 2131363410 to
			/// 2131363412, because 'n' sorts before 't' of "tier". Within each triple the bare name
			/// comes first, then _1, then _3.
			/// </summary>
			public const int full_text_view_non_reporting = 2131363410;

			public const int full_text_view_non_reporting_1 = 2131363411;

			public const int full_text_view_non_reporting_3 = 2131363412;

			public const int full_text_view_tier_13 = 2131363413;

			public const int full_text_view_tier_13_1 = 2131363414;

			public const int full_text_view_tier_13_3 = 2131363415;

			public const int full_text_view_tier_19 = 2131363416;

			public const int full_text_view_tier_19_1 = 2131363417;

			public const int full_text_view_tier_19_3 = 2131363418;

			public const int full_text_view_tier_23 = 2131363419;

			public const int full_text_view_tier_23_1 = 2131363420;

			public const int full_text_view_tier_23_3 = 2131363421;

			public const int full_text_view_tier_29 = 2131363422;

			public const int full_text_view_tier_29_1 = 2131363423;

			public const int full_text_view_tier_29_3 = 2131363424;

			/// <summary>
			/// full_text_view_tier_3 is 2131363425, after every tier_2x name, because the suffixes
			/// are compared digit by digit. tier_29_3 (2131363424) comes just before it, since '2'
			/// sorts before '3'.
			/// </summary>
			public const int full_text_view_tier_3 = 2131363425;

			/// <summary>
			/// tier_33 follows tier_3 at 2131363426 because tier_3 is a prefix of it. tier_38 and
			/// its variants then come before tier_3_1, as the next item shows.
			/// </summary>
			public const int full_text_view_tier_33 = 2131363426;

			public const int full_text_view_tier_33_1 = 2131363427;

			public const int full_text_view_tier_33_3 = 2131363428;

			public const int full_text_view_tier_38 = 2131363429;

			public const int full_text_view_tier_38_1 = 2131363430;

			public const int full_text_view_tier_38_3 = 2131363431;

			/// <summary>
			/// full_text_view_tier_3_1 is 2131363432, seven values after tier_3. After "tier_3",
			/// the digits '3' and '8' (codes 51 and 56) sort before '_' (code 95). So the whole
			/// tier_33 and tier_38 groups come in between.
			/// </summary>
			public const int full_text_view_tier_3_1 = 2131363432;

			public const int full_text_view_tier_3_3 = 2131363433;

			public const int full_text_view_tier_43 = 2131363434;

			public const int full_text_view_tier_43_1 = 2131363435;

			public const int full_text_view_tier_43_3 = 2131363436;

			public const int full_text_view_tier_57 = 2131363437;

			public const int full_text_view_tier_57_1 = 2131363438;

			public const int full_text_view_tier_57_3 = 2131363439;

			/// <summary>
			/// full_text_view_tier_7 is 2131363440, after tier_57_3 at 2131363439, because '5'
			/// sorts before '7'. With _1 and _3 after it, the full_text_view group ends at
			/// 2131363442.
			/// </summary>
			public const int full_text_view_tier_7 = 2131363440;

			public const int full_text_view_tier_7_1 = 2131363441;

			public const int full_text_view_tier_7_3 = 2131363442;

			public const int generalFileImageLinearLayout = 2131363443;

			public const int generalReadMoreButton = 2131363444;

			public const int general_denote = 2131363445;

			public const int general_divider = 2131363446;

			public const int general_moretext = 2131363447;

			public const int general_readmore = 2131363448;

			public const int general_relative = 2131363449;

			public const int general_text = 2131363450;

			/// <summary>
			/// imageViewClose, at 2131363451, leads the second run's imageView names. 'C' is the
			/// lowest capital letter used after "imageView" here.
			/// </summary>
			public const int imageViewClose = 2131363451;

			public const int imageViewEditCommentFragmentDialogAttachmentAttitude = 2131363452;

			public const int imageViewEditCommentFragmentDialogAttachmentMaintenance = 2131363453;

			public const int imageViewEditCommentFragmentDialogAttachmentOtherCAD = 2131363454;

			public const int imageViewEditCommentFragmentDialogAttachmentPerformance = 2131363455;

			public const int imageViewEditCommentFragmentDialogDeleteAttachmentAttitude = 2131363456;

			public const int imageViewEditCommentFragmentDialogDeleteAttachmentMaintenance = 2131363457;

			public const int imageViewEditCommentFragmentDialogDeleteAttachmentOtherCAD = 2131363458;

			public const int imageViewEditCommentFragmentDialogDeleteAttachmentPerformance = 2131363459;

			public const int imageViewEmployee = 2131363460;

			/// <summary>
			/// imageViewNext is 2131363461, just before the imageView_ names starting at
			/// 2131363462. 'N' (code 78) sorts before '_' (code 95).
			/// </summary>
			public const int imageViewNext = 2131363461;

			public const int imageView_EditSparkDialog_attachment = 2131363462;

			public const int imageView_EditSparkDialog_delete = 2131363463;

			/// <summary>
			/// imageView_NextMonth and imageView_PreviousMonth, at 2131363464 and 2131363465, come
			/// before imageView_cancel at 2131363466. After the underscore, uppercase letters sort
			/// before lowercase ones.
			/// </summary>
			public const int imageView_NextMonth = 2131363464;

			public const int imageView_PreviousMonth = 2131363465;

			public const int imageView_cancel = 2131363466;

			public const int imageView_close = 2131363467;

			public const int imageView_expand = 2131363468;

			public const int imageView_spark_reply_thumbnail = 2131363469;

			public const int imageView_spark_sent_block = 2131363470;

			public const int imageView_spark_star = 2131363471;

			public const int imageView_spark_thumbnail = 2131363472;

			/// <summary>
			/// imageviewDenote, with a lowercase v, is 2131363473, after every imageView name. 'V'
			/// (code 86) sorts before 'v' (code 118) at the sixth character.
			/// </summary>
			public const int imageviewDenote = 2131363473;

			public const int imageview_dialog_select_manager_cancel = 2131363474;

			public const int img_add_spark_attachment = 2131363475;

			public const int img_delete_spark_attachment = 2131363476;

			public const int ivLeft = 2131363477;

			public const int ivSurvey = 2131363478;

			public const int ivViewHistory = 2131363479;

			public const int iv_arrow_image = 2131363480;

			public const int layoutAboutUsMenu = 2131363481;

			public const int layoutChangePasswordMenu = 2131363482;

			public const int layoutKnowledgeCenterMenu = 2131363483;

			public const int layoutNewFeaturesMenu = 2131363484;

			public const int layoutResourcesinSpanishMenu = 2131363485;

			public const int layoutSignOutMenu = 2131363486;

			public const int layoutSupportMenu = 2131363487;

			public const int layout_header_default = 2131363488;

			public const int lineView5 = 2131363489;

			public const int linearLayoutDelete = 2131363490;

			public const int linearLayoutEdit = 2131363491;

			public const int linearLayoutLastFilter = 2131363492;

			public const int linearLayoutTeamMemberStatus = 2131363493;

			public const int linearLayout_spark_approve = 2131363494;

			public const int linearLayout_spark_delete = 2131363495;

			public const int linearLayout_spark_edit = 2131363496;

			public const int linearLayout_spark_preview = 2131363497;

			public const int linearLayout_spark_reject = 2131363498;

			public const int linearLayout_spark_reply = 2131363499;

			public const int linearLayout_spark_replyCount = 2131363500;

			public const int linearLayout_spark_reply_file = 2131363501;

			public const int llFile = 2131363502;

			public const int ll_spark_privacy = 2131363503;

			public const int locationLL = 2131363504;

			public const int locationManagementRecyclerView = 2131363505;

			/// <summary>
			/// mButtonSubmit and the other m-plus-capital names take 2131363506 to 2131363519.
			/// Their second character is uppercase, so they sort before maintenance names such as
			/// maintenanceFileImageLinearLayout at 2131363520.
			/// </summary>
			public const int mButtonSubmit = 2131363506;

			public const int mEditTextConfirmNewPassword = 2131363507;

			public const int mEditTextCurrentPassword = 2131363508;

			public const int mEditTextMessage = 2131363509;

			public const int mEditTextNewPassword = 2131363510;

			public const int mEditTextSubject = 2131363511;

			public const int mImageViewToolbarLeftSide = 2131363512;

			public const int mLinearLayoutDoughnutChartOrganizationDate = 2131363513;

			public const int mRelativeLayoutToolbarMain = 2131363514;

			public const int mTextViewCancel = 2131363515;

			public const int mTextViewMyOrganizationtoDate = 2131363516;

			public const int mTextViewToolbar = 2131363517;

			public const int mTextViewTriggerCompleted = 2131363518;

			/// <summary>
			/// mToolbar is the last m-plus-capital name, at 2131363519. 'T' is the highest capital
			/// letter in that group, and it still sorts before the 'a' of "maintenance".
			/// </summary>
			public const int mToolbar = 2131363519;

			public const int maintenanceFileImageLinearLayout = 2131363520;

			public const int maintenanceImageView = 2131363521;

			public const int maintenanceReadMoreButton = 2131363522;

			public const int maintenanceRecyclerView = 2131363523;

			public const int maintenance_denote = 2131363524;

			public const int maintenance_divider = 2131363525;

			public const int maintenance_moretext = 2131363526;

			public const int maintenance_readmore = 2131363527;

			public const int maintenance_relative = 2131363528;

			public const int maintenance_text = 2131363529;

			public const int manager_bot_tooltip = 2131363530;

			public const int manager_checkBox = 2131363531;

			public const int manager_textView = 2131363532;

			public const int managersRecycleList = 2131363533;

			public const int materialLayoutEditCommentFragmentDialogAttitude = 2131363534;

			public const int materialLayoutEditCommentFragmentDialogMaintenance = 2131363535;

			public const int materialLayoutEditCommentFragmentDialogOtherCAD = 2131363536;

			public const int materialLayoutEditCommentFragmentDialogPerformance = 2131363537;

			public const int menuEmailTextview = 2131363538;

			public const int menuNameTextview = 2131363539;

			public const int menuProfileImageView = 2131363540;

			public const int no_evaluation_status = 2131363541;

			public const int no_trend_status = 2131363542;

			public const int organizationByAverageScoreLinearLayout = 2131363543;

			public const int parentCommentEditText = 2131363544;

			public const int performanceFileImageLinearLayout = 2131363545;

			public const int performanceImageView = 2131363546;

			public const int performanceReadMoreButton = 2131363547;

			public const int performanceRecyclerView = 2131363548;

			public const int performance_denote = 2131363549;

			public const int performance_divider = 2131363550;

			public const int performance_moretext = 2131363551;

			public const int performance_readmore = 2131363552;

			public const int performance_relative = 2131363553;

			public const int performance_text = 2131363554;

			public const int profileDialogDataUpdateButton = 2131363555;

			public const int profileLinearLayout = 2131363556;

			public const int profileNameMenuTextview = 2131363557;

			public const int progressLinearLayout = 2131363558;

			public const int progressbarPaging = 2131363559;

			public const int quesAnsLinearLayout = 2131363560;

			public const int questionNoTextView = 2131363561;

			public const int rb_private_spark = 2131363562;

			public const int rb_public_spark = 2131363563;

			/// <summary>
			/// react_iv0 to react_iv2 take 2131363564 to 2131363566, before readMore_textView at
			/// 2131363567. After "rea", 'c' sorts before 'd'.
			/// </summary>
			public const int react_iv0 = 2131363564;

			public const int react_iv1 = 2131363565;

			public const int react_iv2 = 2131363566;

			public const int readMore_textView = 2131363567;

			public const int recyclerMyWalls = 2131363568;

			public const int recyclerSparkReceiverList = 2131363569;

			/// <summary>
			/// recyclerView, at 2131363570, is a prefix of the names after it and so comes first.
			/// It follows recyclerMyWalls and recyclerSparkReceiverList, whose 'M' and 'S' sort
			/// before 'V'.
			/// </summary>
			public const int recyclerView = 2131363570;

			public const int recyclerViewOfflineEvaluation = 2131363571;

			public const int recyclerViewOfflineSpark = 2131363572;

			public const int recyclerViewWallComments = 2131363573;

			public const int recyclerViewWorkLocation = 2131363574;

			/// <summary>
			/// recyclerView_country_code is 2131363575, after recyclerViewWorkLocation, because any
			/// capital letter sorts before '_'. The first run's recyclerViewCountryCode, at
			/// 2131362600, is a different member.
			/// </summary>
			public const int recyclerView_country_code = 2131363575;

			public const int recyclerView_element = 2131363576;

			public const int recyclerView_survey_Answer = 2131363577;

			public const int recyclerView_teamMembers = 2131363578;

			public const int recyclerview_dialog_select_manager = 2131363579;

			public const int recyclerview_dialog_team_list = 2131363580;

			public const int recyclerview_dialog_team_year_list = 2131363581;

			public const int relativeLayout_question = 2131363582;

			public const int relative_layout_no_evaluation_status = 2131363583;

			public const int relative_layout_no_trend_status = 2131363584;

			public const int remarks_moreTextView = 2131363585;

			public const int remarks_textView = 2131363586;

			public const int reportingContextualRelativeLayout = 2131363587;

			public const int reportingDetailRelativeLayout = 2131363588;

			public const int reportingScoreRelativeLayout = 2131363589;

			public const int reportingSummeryRelativeLayout = 2131363590;

			public const int requestLinearLayout = 2131363591;

			public const int requestRelativeLayout = 2131363592;

			public const int rl_country_code = 2131363593;

			public const int rl_private_spark = 2131363594;

			public const int rl_public_spark = 2131363595;

			public const int roundedImageSparkReciever = 2131363596;

			public const int roundedImageViewIPMyDirad = 2131363597;

			public const int saveButton = 2131363598;

			public const int score_text = 2131363599;

			public const int sendActionImageView = 2131363600;

			public const int showHideImageView = 2131363601;

			public const int sparkBy_textView = 2131363602;

			public const int spark_checkBox = 2131363603;

			/// <summary>
			/// spinnerDepartment is 2131363604. spinnerdepartment, all lowercase, is 2131363612,
			/// and departmentSpinner in the first run is 2131362059. All three are separate ids.
			/// </summary>
			public const int spinnerDepartment = 2131363604;

			public const int spinnerLinearLayout = 2131363605;

			public const int spinnerManagerAction = 2131363606;

			public const int spinnerScore = 2131363607;

			public const int spinnerTeamMemberStatus = 2131363608;

			public const int spinnerTrending = 2131363609;

			public const int spinner_EditSparkDialog_category = 2131363610;

			public const int spinner_EditSparkDialog_classification = 2131363611;

			/// <summary>
			/// spinnerdepartment comes after spinner_EditSparkDialog_classification. The lowercase
			/// 'd' (code 100) sorts after '_' (code 95) at the eighth character.
			/// </summary>
			public const int spinnerdepartment = 2131363612;

			public const int surveyNameTextView = 2131363613;

			public const int surveyTypeTextView = 2131363614;

			public const int switch_send_email = 2131363615;

			public const int teamName = 2131363616;

			public const int textSparkReceiverName = 2131363617;

			public const int textSparkRecieverInitial = 2131363618;

			public const int textViewAllReact = 2131363619;

			public const int textViewAttitudeFile = 2131363620;

			public const int textViewCategory = 2131363621;

			public const int textViewClassification = 2131363622;

			public const int textViewDateTime = 2131363623;

			public const int textViewDialogAttachmentChooserLocalStorage = 2131363624;

			public const int textViewEditCommentFragmentDialogDocumentAttitude = 2131363625;

			public const int textViewEditCommentFragmentDialogDocumentMaintenance = 2131363626;

			public const int textViewEditCommentFragmentDialogDocumentOtherCAD = 2131363627;

			public const int textViewEditCommentFragmentDialogDocumentPerformance = 2131363628;

			public const int textViewEmployeeName = 2131363629;

			public const int textViewGeneralFile = 2131363630;

			public const int textViewGivenBy = 2131363631;

			public const int textViewIPMyDirad = 2131363632;

			public const int textViewIPTitleDirect = 2131363633;

			public const int textViewIPTitleMyOrg = 2131363634;

			public const int textViewLastGuidanceDate = 2131363635;

			public const int textViewMaintenanceFile = 2131363636;

			public const int textViewPerformanceFile = 2131363637;

			public const int textViewRemarks = 2131363638;

			public const int textViewRemarksMore = 2131363639;

			public const int textViewSkills = 2131363640;

			public const int textView_AttachmentChooserDialog_chooseFromLocalStorage = 2131363641;

			public const int textView_EditSparkDialog_attachment = 2131363642;

			public const int textView_EditSparkDialog_date = 2131363643;

			public const int textView_EditSparkDialog_title = 2131363644;

			public const int textView_LastGeneralScoreRank = 2131363645;

			public const int textView_LastManagerAction = 2131363646;

			public const int textView_LastScoreSummary = 2131363647;

			public const int textView_LastYear = 2131363648;

			public const int textView_Monthly = 2131363649;

			public const int textView_Remark = 2131363650;

			public const int textView_Weekly = 2131363651;

			public const int textView_answer = 2131363652;

			public const int textView_deselectAll = 2131363653;

			public const int textView_mandatory = 2131363654;

			public const int textView_question = 2131363655;

			public const int textView_question_no = 2131363656;

			public const int textView_selectAll = 2131363657;

			public const int textView_spark_category = 2131363658;

			public const int textView_spark_classification = 2131363659;

			public const int textView_spark_date = 2131363660;

			public const int textView_spark_employeeName = 2131363661;

			public const int textView_spark_givenBy = 2131363662;

			public const int textView_spark_name = 2131363663;

			public const int textView_spark_readMore = 2131363664;

			public const int textView_spark_remarks = 2131363665;

			public const int textView_spark_remarks_more = 2131363666;

			public const int textView_spark_reply = 2131363667;

			public const int textView_spark_replyCount = 2131363668;

			public const int textView_spark_reply_date = 2131363669;

			public const int textView_spark_reply_employeeName = 2131363670;

			public const int textView_spark_reply_file = 2131363671;

			public const int textView_teamYear_name = 2131363672;

			public const int textView_team_name = 2131363673;

			public const int textView_unapprovedSparks_prankFor = 2131363674;

			/// <summary>
			/// text_view_A, at 2131363675, comes before every textview name. '_' (code 95) sorts
			/// before 'v' (code 118) after "text". Each grade then runs bare, _1, _3, _minus,
			/// _minus_1, _minus_3, _plus and so on.
			/// </summary>
			public const int text_view_A = 2131363675;

			public const int text_view_A_1 = 2131363676;

			public const int text_view_A_3 = 2131363677;

			/// <summary>
			/// text_view_A_minus is 2131363678, after text_view_A_3. After "text_view_A_", the
			/// digit '3' sorts before 'm'.
			/// </summary>
			public const int text_view_A_minus = 2131363678;

			public const int text_view_A_minus_1 = 2131363679;

			public const int text_view_A_minus_3 = 2131363680;

			public const int text_view_A_plus = 2131363681;

			public const int text_view_A_plus_1 = 2131363682;

			public const int text_view_A_plus_3 = 2131363683;

			public const int text_view_B = 2131363684;

			public const int text_view_B_1 = 2131363685;

			public const int text_view_B_3 = 2131363686;

			public const int text_view_B_minus = 2131363687;

			public const int text_view_B_minus_1 = 2131363688;

			public const int text_view_B_minus_3 = 2131363689;

			public const int text_view_B_plus = 2131363690;

			public const int text_view_B_plus_1 = 2131363691;

			public const int text_view_B_plus_3 = 2131363692;

			public const int text_view_C = 2131363693;

			public const int text_view_C_1 = 2131363694;

			public const int text_view_C_3 = 2131363695;

			public const int text_view_C_minus = 2131363696;

			public const int text_view_C_minus_1 = 2131363697;

			public const int text_view_C_minus_3 = 2131363698;

			public const int text_view_C_plus = 2131363699;

			public const int text_view_C_plus_1 = 2131363700;

			public const int text_view_C_plus_3 = 2131363701;

			public const int text_view_IP = 2131363702;

			public const int text_view_IP_1 = 2131363703;

			public const int text_view_IP_3 = 2131363704;

			public const int text_view_RP = 2131363705;

			public const int text_view_RP_1 = 2131363706;

			public const int text_view_RP_3 = 2131363707;

			/// <summary>
			/// textviewAttitude, at 2131363708, follows text_view_RP_3 at 2131363707. That is the
			/// point where the underscore names end and the lowercase-v names begin.
			/// </summary>
			public const int textviewAttitude = 2131363708;

			public const int textviewGeneral = 2131363709;

			public const int textviewMaintenance = 2131363710;

			public const int textviewNoComments = 2131363711;

			public const int textviewPerformance = 2131363712;

			public const int textview_dialog_select_manager_deselect_all = 2131363713;

			public const int textview_dialog_select_manager_select_all = 2131363714;

			public const int textview_dialog_select_manager_title = 2131363715;

			public const int textview_evaluation_date = 2131363716;

			public const int textview_evaluation_descriptionqualifier = 2131363717;

			public const int textview_evaluation_status = 2131363718;

			public const int textview_lastguidancedate = 2131363719;

			public const int textview_trend_date = 2131363720;

			public const int textview_trend_descriptionqualifier = 2131363721;

			public const int textview_trend_status = 2131363722;

			/// <summary>
			/// toolBar, at 2131363723, and its three extensions come before toolbarAbout, at
			/// 2131363727. 'B' (code 66) sorts before 'b' (code 98). The first run also has a
			/// separate toolbar at 2131363060.
			/// </summary>
			public const int toolBar = 2131363723;

			public const int toolBarLayout = 2131363724;

			public const int toolBarRelLayout = 2131363725;

			public const int toolBarTitle = 2131363726;

			public const int toolbarAbout = 2131363727;

			public const int totalQuestionTextView = 2131363728;

			public const int transperantLayout = 2131363729;

			public const int transperant_linear_layout = 2131363730;

			public const int trend_bot_tooltip = 2131363731;

			public const int tvAboutContent = 2131363732;

			public const int tvDate = 2131363733;

			public const int tvDateTime = 2131363734;

			public const int tvEmployeeName = 2131363735;

			public const int tvFile = 2131363736;

			public const int tvLocation = 2131363737;

			public const int tvName = 2131363738;

			public const int tvRemarks = 2131363739;

			/// <summary>
			/// tvTriggerAssessment is 2131363740 and tv_local_storage is 2131363741. After "tv",
			/// capital letters sort before '_'.
			/// </summary>
			public const int tvTriggerAssessment = 2131363740;

			public const int tv_local_storage = 2131363741;

			public const int tv_spark_date = 2131363742;

			public const int tv_spark_file_name = 2131363743;

			public const int txtAddTeamMember = 2131363744;

			public const int txtManagerName = 2131363745;

			public const int txt_loader_message = 2131363746;

			public const int view_spark_line = 2131363747;

			/// <summary>
			/// year_textView is the last Id value, at 2131363748. Starting with 'y', it is the
			/// largest name in the second run, since that run has no 'z' name.
			/// </summary>
			public const int year_textView = 2131363748;
		}

		public partial class Layout {
			/// <summary>
			/// Layout numbers do not form one run. ChangePassword (2131492864) through
			/// viewpager_child (2131492958) rise in ordinal order. Five more, layout_answer_item
			/// through layout_react_popup, take 2131492959 to 2131492963 after them. Twenty-four
			/// other names sit in small groups from 2131493000 upward, listed among the rest
			/// regardless of their value.
			/// </summary>
			public const int ChangePassword = 2131492864;

			public const int ContactSupportView = 2131492865;

			public const int CustomSpinnerDropDownItem = 2131492866;

			public const int CustomSpinnerSingleTextView = 2131492867;

			public const int DashboardFragmentLayout = 2131492868;

			public const int EvaluationCheckInNotificationTemplate = 2131492869;

			public const int FragmentMyWall = 2131492870;

			public const int FragmentSparkReceivers = 2131492871;

			public const int LayoutSparkReceiver = 2131492872;

			public const int MyDashboard = 2131492873;

			public const int MyWallWithSuperImageTemplate = 2131492874;

			public const int MywallCommentsActivity = 2131492875;

			public const int ReactDialogTemplate = 2131492876;

			public const int SpinnerAgendaCustomStyle = 2131492877;

			public const int SpinnerCustomView = 2131492878;

			/// <summary>
			/// activity_about is 2131492879, inside the main run. Most other activity_ layouts,
			/// such as activity_login at 2131493000, belong to the separate higher groups.
			/// </summary>
			public const int activity_about = 2131492879;

			/// <summary>
			/// activity_assigned_to_me is 2131493020, at the start of a group with
			/// activity_location_history, activity_my_request, fragment_employee_list,
			/// row_action_request and the two row_employee layouts, which run up to 2131493026.
			/// </summary>
			public const int activity_assigned_to_me = 2131493020;

			public const int activity_location_history = 2131493021;

			/// <summary>
			/// activity_dashboard_comments is 2131493060, in a group of four with activity_score,
			/// layout_document_preview_dialog and layout_email_content_dialog, which run up to
			/// 2131493063.
			/// </summary>
			public const int activity_dashboard_comments = 2131493060;

			/// <summary>
			/// activity_annual_report is listed before activity_profile but is 2131493121, while
			/// activity_profile is 2131493120. The small groups do not follow ordinal order among
			/// themselves.
			/// </summary>
			public const int activity_annual_report = 2131493121;

			public const int activity_profile = 2131493120;

			public const int activity_reports_history = 2131493122;

			/// <summary>
			/// activity_login, at 2131493000, is the lowest of the separate Layout values, and
			/// activity_main follows it at 2131493001.
			/// </summary>
			public const int activity_login = 2131493000;

			public const int activity_main = 2131493001;

			public const int activity_my_request = 2131493022;

			public const int activity_score = 2131493061;

			/// <summary>
			/// activity_notification is 2131493100 and pairs with item_notification at 2131493101.
			/// Neither sits near other names that would sort next to it.
			/// </summary>
			public const int activity_notification = 2131493100;

			/// <summary>
			/// activity_team_member_dashboard is the one activity_ layout after activity_about
			/// inside the main run, at 2131492880. "activity" sorts before "adapter" at 'c' against
			/// 'd', which puts it just before adapter_survey_list_child.
			/// </summary>
			public const int activity_team_member_dashboard = 2131492880;

			public const int activity_webview = 2131493123;

			public const int adapter_survey_list_child = 2131492881;

			public const int adapter_survey_list_group = 2131492882;

			public const int attachment_alert_dialog = 2131492883;

			public const int card_checkbox = 2131492884;

			public const int cardview_chart_directreport = 2131492885;

			public const int cardview_chart_organization = 2131492886;

			public const int cardview_doughnutchart_directreport = 2131492887;

			public const int country_code_dialog = 2131492888;

			public const int custom_filter_spinner = 2131492889;

			public const int dialog_attachment_chooser = 2131492890;

			public const int dialog_fragment_spark_remark = 2131492891;

			public const int dialog_group_spark_filter = 2131492892;

			public const int dialog_select_manager_list = 2131492893;

			public const int dialog_select_work_location = 2131492894;

			public const int fragment_assessment = 2131492895;

			public const int fragment_edit_salary_dialog = 2131492896;

			public const int fragment_edit_spark_dialog = 2131492897;

			/// <summary>
			/// fragment_employee_list is 2131493023, in the 2131493020 group, while
			/// fragment_employee_filter is 2131492898 in the main run. Their numbers do not follow
			/// their alphabetical order.
			/// </summary>
			public const int fragment_employee_list = 2131493023;

			public const int fragment_employee_filter = 2131492898;

			public const int fragment_group_spark = 2131492899;

			public const int fragment_manager_dashboard = 2131492900;

			public const int fragment_offline_evaluation = 2131492901;

			public const int fragment_offline_spark = 2131492902;

			public const int fragment_react_bottom_sheet = 2131492903;

			public const int fragment_select_department = 2131492904;

			public const int fragment_select_year = 2131492905;

			public const int fragment_survey_list = 2131492906;

			public const int fragment_survey_single = 2131492907;

			public const int fragment_team_dashboard = 2131492908;

			public const int groupSparkTeamMemberSelectionDialog = 2131492909;

			public const int history_item_layout = 2131492910;

			public const int item_work_location = 2131492911;

			/// <summary>
			/// item_notification, at 2131493101, lies in a separate group, while item_work_location
			/// is 2131492911 in the main run.
			/// </summary>
			public const int item_notification = 2131493101;

			public const int layout_anual_report_leader_item = 2131492912;

			public const int layout_anual_report_spark_item = 2131492913;

			public const int layout_attachment_chooser = 2131492914;

			public const int layout_dialog_attachment_chooser = 2131492915;

			public const int layout_document_preview_dialog = 2131493062;

			public const int layout_doughnut_chart_organization = 2131492916;

			public const int layout_edit_comment_fragment_dialog = 2131492917;

			public const int layout_email_content_dialog = 2131493063;

			public const int layout_emplyee_answer_free_form_item = 2131492918;

			public const int layout_emplyee_multi_choice_item = 2131492919;

			public const int layout_loader = 2131492920;

			public const int layout_menu = 2131492921;

			public const int layout_notificationScreen = 2131492922;

			public const int layout_offline_sync = 2131492923;

			/// <summary>
			/// activity_spark to dialog_offline_spark_receiver take 2131493080 to 2131493084. They
			/// are listed between layout_offline_sync and layout_spark_adapter, whose main-run
			/// values are 2131492923 and 2131492924.
			/// </summary>
			public const int activity_spark = 2131493080;

			public const int activity_unapproved_spark = 2131493081;

			public const int activity_offline_sync = 2131493082;

			public const int dialog_offline_document_preview = 2131493083;

			public const int dialog_offline_spark_receiver = 2131493084;

			public const int layout_spark_adapter = 2131492924;

			public const int layout_spark_detail_item = 2131492925;

			public const int layout_spark_detail_item_right = 2131492926;

			public const int layout_survey_question_item = 2131492927;

			/// <summary>
			/// layout_teamYear_adapter is 2131492928 and layout_team_adapter is 2131492929. After
			/// "layout_team", 'Y' (code 89) sorts before '_' (code 95).
			/// </summary>
			public const int layout_teamYear_adapter = 2131492928;

			public const int layout_team_adapter = 2131492929;

			public const int layout_team_recyler_list = 2131492930;

			public const int layout_team_year_recyler_list = 2131492931;

			public const int layout_unapproved_sparks_adapter = 2131492932;

			public const int layout_year_item = 2131492933;

			public const int managers = 2131492934;

			public const int my_wall_add_comment_layout = 2131492935;

			public const int my_wall_child_comment_list = 2131492936;

			public const int my_wall_parent_comment_list = 2131492937;

			public const int notification_handler = 2131492938;

			public const int recycler_list_all_reacts = 2131492939;

			public const int recyclerview_dashboard_comments = 2131492940;

			public const int report_history_childview = 2131492941;

			public const int report_history_groupview = 2131492942;

			/// <summary>
			/// row_action_request is 2131493024, in the 2131493020 group, while the neighbouring
			/// row_annualreport_comments_view is 2131492943 in the main run.
			/// </summary>
			public const int row_action_request = 2131493024;

			public const int row_annualreport_comments_view = 2131492943;

			public const int row_detailedscore_view = 2131492944;

			public const int row_dimension_view = 2131492945;

			public const int row_employee_child = 2131493025;

			public const int row_employee_group = 2131493026;

			public const int row_spinner_drop_down = 2131492946;

			public const int snackbar_layout = 2131492947;

			public const int sparkinfo_rv_list = 2131492948;

			public const int spinnerRowAssessment = 2131492949;

			public const int spinner_drop_down_item = 2131492950;

			public const int spinner_dropdown = 2131492951;

			public const int spinner_dropdown_item = 2131492952;

			public const int spinner_item = 2131492953;

			public const int spinner_item_with_background = 2131492954;

			public const int spinnerdepartment_adapter = 2131492955;

			public const int survey_bottom_sheet_design = 2131492956;

			public const int tooltip_chart_design = 2131492957;

			/// <summary>
			/// viewpager_child is 2131492958, the last name of the ordinal main run. 'v' is the
			/// latest initial used there.
			/// </summary>
			public const int viewpager_child = 2131492958;

			/// <summary>
			/// layout_answer_item would sort before layout_anual_report_leader_item (2131492912),
			/// since 's' comes before 'u' after "layout_an". Yet it holds 2131492959, after
			/// viewpager_child. It and the four layouts below it form their own short run.
			/// </summary>
			public const int layout_answer_item = 2131492959;

			public const int layout_assessment_answer_item = 2131492960;

			public const int layout_assessment_question_item = 2131492961;

			public const int layout_country_code_item = 2131492962;

			/// <summary>
			/// layout_react_popup is 2131492963, the top of the five-member run that begins at
			/// layout_answer_item. The values in that run do rise in ordinal order of the names.
			/// </summary>
			public const int layout_react_popup = 2131492963;
		}

		public partial class Mipmap {
			/// <summary>
			/// Mipmap, like every nested class here, is partial. Another declaration of
			/// Resource.Mipmap in the same assembly can add members; declaring the same name in
			/// both parts is a compile error. add_blue_icon takes 2131623936, ahead of minus_icon,
			/// at 'a' against 'm'.
			/// </summary>
			public const int add_blue_icon = 2131623936;

			public const int minus_icon = 2131623937;
		}

		public partial class String {
			/// <summary>
			/// The three capitalised strings, Evaluation, LblQualifiers and ManagerDashboard, take
			/// 2131755008 to 2131755010. The lowercase names follow from apply at 2131755011.
			/// </summary>
			public const int Evaluation = 2131755008;

			public const int LblQualifiers = 2131755009;

			public const int ManagerDashboard = 2131755010;

			public const int apply = 2131755011;

			public const int contact_support = 2131755012;

			public const int current_status = 2131755013;

			public const int manager_dashboard_tag = 2131755014;

			public const int my_dashboard_tag = 2131755015;

			/// <summary>
			/// strtitle_my_Wall, at 2131755016, sits between my_dashboard_tag and
			/// team_dashboard_tag. Only the leading 's' decides its place; the capital W at the end
			/// never gets compared.
			/// </summary>
			public const int strtitle_my_Wall = 2131755016;

			public const int team_dashboard_tag = 2131755017;

			/// <summary>
			/// text_edittext_SelectTriggerFindManagerHint is 2131755018 and
			/// text_textview_SelectTriggerManagerTitle is 2131755019. They split on 'e' against 't'
			/// after "text_". Both follow team_dashboard_tag because "tea" sorts before "tex".
			/// </summary>
			public const int text_edittext_SelectTriggerFindManagerHint = 2131755018;

			public const int text_textview_SelectTriggerManagerTitle = 2131755019;
		}

		public partial class Style {
			/// <summary>
			/// The Style values run from 2131820544 to 2131820551. The four AlertDialog names split
			/// on Box, Corners, Style and Theme, in that order.
			/// </summary>
			public const int AlertDialogBoxStyle = 2131820544;

			public const int AlertDialogCorners = 2131820545;

			public const int AlertDialogStyle = 2131820546;

			public const int AlertDialogTheme = 2131820547;

			/// <summary>
			/// AppCompatAlertDialogStyle, at 2131820548, follows every AlertDialog name because
			/// "Ap" sorts after "Al".
			/// </summary>
			public const int AppCompatAlertDialogStyle = 2131820548;

			public const int CustomAlertDialogStyle = 2131820549;

			public const int Label_Header_Style = 2131820550;

			/// <summary>
			/// MyDialogTheme holds 2131820551, the largest number in the whole class. That is still
			/// below int.MaxValue (2147483647), so every value here fits the const int declarations
			/// without overflow.
			/// </summary>
			public const int MyDialogTheme = 2131820551;
		}
	}
}
#pragma warning restore 1591
