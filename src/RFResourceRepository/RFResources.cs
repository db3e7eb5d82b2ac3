namespace RFResourceRepository
{
    /// <summary>
    /// Default texts that the unpack fixups write into name and alias fields (button names,
    /// control head aliases, alert aliases and the like). Plain English texts, kept short because
    /// the target fields are short.
    /// </summary>
    public static class RFResources
    {
        // Names of the top function buttons of a mobile control head.
        public static string Button_1 { get { return "Button 1"; } }
        public static string Button_2 { get { return "Button 2"; } }
        public static string Button_3 { get { return "Button 3"; } }
        public static string Button_4 { get { return "Button 4"; } }
        public static string Button_5 { get { return "Button 5"; } }

        // Names of the bottom function buttons of a mobile control head.
        public static string ID_P1 { get { return "P1"; } }
        public static string P2_Id { get { return "P2"; } }
        public static string P3_Id { get { return "P3"; } }
        public static string P4_Id { get { return "P4"; } }
        public static string P5_Id { get { return "P5"; } }

        // Prefix of a generated backlight color name; the caller appends the color's 1-based number.
        public static string Color_Id { get { return "Color "; } }

        // Default aliases of the control heads.
        public static string Control_head_1 { get { return "Control Head 1"; } }
        public static string Control_head_2 { get { return "Control Head 2"; } }
        public static string Control_head_3 { get { return "Control Head 3"; } }
        public static string Control_head_4 { get { return "Control Head 4"; } }

        // Names of the keypad buttons, in keypad order.
        public static string ID_ZERO0 { get { return "0"; } }
        public static string One1_Id { get { return "1"; } }
        public static string Two2_Id { get { return "2"; } }
        public static string Three3_Id { get { return "3"; } }
        public static string Four4_Id { get { return "4"; } }
        public static string Five5_Id { get { return "5"; } }
        public static string Six6_Id { get { return "6"; } }
        public static string Seven7_Id { get { return "7"; } }
        public static string Eight8_Id { get { return "8"; } }
        public static string Nine9_Id { get { return "9"; } }
        public static string Star_Id { get { return "*"; } }
        public static string PoundHash_Id { get { return "#"; } }

        // Names of the smart key fob buttons.
        public static string Lock_up { get { return "Lock Up"; } }
        public static string Lock_down { get { return "Lock Down"; } }
        public static string Unlock_up { get { return "Unlock Up"; } }
        public static string Unlock_down { get { return "Unlock Down"; } }
        public static string Unlock_trunk { get { return "Unlock Trunk"; } }
        public static string ID_ALARM { get { return "Alarm"; } }

        // Default aliases of the site selectable alerts.
        public static string ID_Alert_1 { get { return "Alert 1"; } }
        public static string ID_Alert_2 { get { return "Alert 2"; } }
        public static string ID_Alert_3 { get { return "Alert 3"; } }
        public static string ID_Alert_4 { get { return "Alert 4"; } }
        public static string ID_Alert_5 { get { return "Alert 5"; } }
        public static string ID_Alert_6 { get { return "Alert 6"; } }
        public static string ID_Alert_7 { get { return "Alert 7"; } }
        public static string ID_Alert_8 { get { return "Alert 8"; } }
        public static string ID_Alert_9 { get { return "Alert 9"; } }
        public static string ID_Alert_10 { get { return "Alert 10"; } }
        public static string ID_Alert_11 { get { return "Alert 11"; } }
        public static string ID_Alert_12 { get { return "Alert 12"; } }
        public static string ID_Alert_13 { get { return "Alert 13"; } }
        public static string ID_Alert_14 { get { return "Alert 14"; } }
        public static string ID_Alert_15 { get { return "Alert 15"; } }

        // Names of the portable side arrow buttons.
        public static string ID_UPARROW { get { return "Up Arrow"; } }
        public static string ID_DOWNARROW { get { return "Down Arrow"; } }

        // Names of the directional light bar buttons.
        public static string Top_Center { get { return "Top Center"; } }
        public static string Left_Id { get { return "Left"; } }
        public static string Right_ID { get { return "Right"; } }

        // Names of the pursuit knob modes.
        public static string Mode_0 { get { return "Mode 0"; } }
        public static string Mode_1 { get { return "Mode 1"; } }
        public static string Mode_2 { get { return "Mode 2"; } }
        public static string Mode_3 { get { return "Mode 3"; } }

        // Names of the PA/siren buttons.
        public static string O9_Siren_Airhorn { get { return "Airhorn"; } }
        public static string O9_Siren_Manual { get { return "Manual"; } }
        public static string O9_Siren_Wail { get { return "Wail"; } }
        public static string O9_Siren_Yelp { get { return "Yelp"; } }
        public static string O9_Siren_Hilo { get { return "Hi-Lo"; } }
        public static string O9_Siren_PA { get { return "PA"; } }

        // Name of a multi-function knob assignment control.
        public static string Secondary_Function { get { return "Secondary Function"; } }
    }
}
