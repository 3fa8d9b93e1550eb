namespace MelbeDor {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class PLC_Language {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal PLC_Language() {
        }

        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new System.Resources.ResourceManager("MelbeDor.PLC_Language", typeof(PLC_Language).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }

        internal static string Err01 {
            get {
                return ResourceManager.GetString("Err01", resourceCulture);
            }
        }

        internal static string Err05 {
            get {
                return ResourceManager.GetString("Err05", resourceCulture);
            }
        }

        internal static string Err06 {
            get {
                return ResourceManager.GetString("Err06", resourceCulture);
            }
        }

        internal static string Err07 {
            get {
                return ResourceManager.GetString("Err07", resourceCulture);
            }
        }

        internal static string Err08 {
            get {
                return ResourceManager.GetString("Err08", resourceCulture);
            }
        }

        internal static string Err09 {
            get {
                return ResourceManager.GetString("Err09", resourceCulture);
            }
        }

        internal static string Err10 {
            get {
                return ResourceManager.GetString("Err10", resourceCulture);
            }
        }

        internal static string Err11 {
            get {
                return ResourceManager.GetString("Err11", resourceCulture);
            }
        }

        internal static string Err12 {
            get {
                return ResourceManager.GetString("Err12", resourceCulture);
            }
        }

        internal static string Err13 {
            get {
                return ResourceManager.GetString("Err13", resourceCulture);
            }
        }

        internal static string Err14 {
            get {
                return ResourceManager.GetString("Err14", resourceCulture);
            }
        }

        internal static string Err14_1 {
            get {
                return ResourceManager.GetString("Err14_1", resourceCulture);
            }
        }

        internal static string Err15 {
            get {
                return ResourceManager.GetString("Err15", resourceCulture);
            }
        }

        internal static string Err16_1 {
            get {
                return ResourceManager.GetString("Err16_1", resourceCulture);
            }
        }

        internal static string Err16_2 {
            get {
                return ResourceManager.GetString("Err16_2", resourceCulture);
            }
        }

        internal static string Err17 {
            get {
                return ResourceManager.GetString("Err17", resourceCulture);
            }
        }

        internal static string Err18 {
            get {
                return ResourceManager.GetString("Err18", resourceCulture);
            }
        }

        internal static string Err19 {
            get {
                return ResourceManager.GetString("Err19", resourceCulture);
            }
        }

        internal static string Err20 {
            get {
                return ResourceManager.GetString("Err20", resourceCulture);
            }
        }

        internal static string Err21 {
            get {
                return ResourceManager.GetString("Err21", resourceCulture);
            }
        }

        internal static string Err22 {
            get {
                return ResourceManager.GetString("Err22", resourceCulture);
            }
        }

        internal static string Err23 {
            get {
                return ResourceManager.GetString("Err23", resourceCulture);
            }
        }

        internal static string Err24 {
            get {
                return ResourceManager.GetString("Err24", resourceCulture);
            }
        }

        internal static string Err25 {
            get {
                return ResourceManager.GetString("Err25", resourceCulture);
            }
        }

        internal static string Err26 {
            get {
                return ResourceManager.GetString("Err26", resourceCulture);
            }
        }

        internal static string Err27 {
            get {
                return ResourceManager.GetString("Err27", resourceCulture);
            }
        }

        internal static string Err28 {
            get {
                return ResourceManager.GetString("Err28", resourceCulture);
            }
        }

        internal static string Err29 {
            get {
                return ResourceManager.GetString("Err29", resourceCulture);
            }
        }

        internal static string Err30 {
            get {
                return ResourceManager.GetString("Err30", resourceCulture);
            }
        }

        internal static string Err31 {
            get {
                return ResourceManager.GetString("Err31", resourceCulture);
            }
        }

        internal static string Err32 {
            get {
                return ResourceManager.GetString("Err32", resourceCulture);
            }
        }

        internal static string Err33 {
            get {
                return ResourceManager.GetString("Err33", resourceCulture);
            }
        }

        internal static string Err34 {
            get {
                return ResourceManager.GetString("Err34", resourceCulture);
            }
        }

        internal static string Err35 {
            get {
                return ResourceManager.GetString("Err35", resourceCulture);
            }
        }

        internal static string Err36 {
            get {
                return ResourceManager.GetString("Err36", resourceCulture);
            }
        }

        internal static string Err37 {
            get {
                return ResourceManager.GetString("Err37", resourceCulture);
            }
        }

        internal static string Err38 {
            get {
                return ResourceManager.GetString("Err38", resourceCulture);
            }
        }

        internal static string Err39 {
            get {
                return ResourceManager.GetString("Err39", resourceCulture);
            }
        }

        internal static string Err40 {
            get {
                return ResourceManager.GetString("Err40", resourceCulture);
            }
        }

        internal static string Err41 {
            get {
                return ResourceManager.GetString("Err41", resourceCulture);
            }
        }

        internal static string Err42 {
            get {
                return ResourceManager.GetString("Err42", resourceCulture);
            }
        }

        internal static string Err44_1 {
            get {
                return ResourceManager.GetString("Err44_1", resourceCulture);
            }
        }

        internal static string Err44_2 {
            get {
                return ResourceManager.GetString("Err44_2", resourceCulture);
            }
        }

        internal static string Err44_3 {
            get {
                return ResourceManager.GetString("Err44_3", resourceCulture);
            }
        }

        internal static string Err44_4 {
            get {
                return ResourceManager.GetString("Err44_4", resourceCulture);
            }
        }

        internal static string Err47 {
            get {
                return ResourceManager.GetString("Err47", resourceCulture);
            }
        }

        internal static string Err48 {
            get {
                return ResourceManager.GetString("Err48", resourceCulture);
            }
        }

        internal static string Err49 {
            get {
                return ResourceManager.GetString("Err49", resourceCulture);
            }
        }

        internal static string Err50 {
            get {
                return ResourceManager.GetString("Err50", resourceCulture);
            }
        }

        internal static string Err51 {
            get {
                return ResourceManager.GetString("Err51", resourceCulture);
            }
        }

        internal static string Err52 {
            get {
                return ResourceManager.GetString("Err52", resourceCulture);
            }
        }

        internal static string Err53 {
            get {
                return ResourceManager.GetString("Err53", resourceCulture);
            }
        }

        internal static string Err54_1 {
            get {
                return ResourceManager.GetString("Err54_1", resourceCulture);
            }
        }

        internal static string ErrCol {
            get {
                return ResourceManager.GetString("ErrCol", resourceCulture);
            }
        }

        internal static string Err_Address_BCA_error {
            get {
                return ResourceManager.GetString("Err_Address_BCA_error", resourceCulture);
            }
        }

        internal static string Err_Address_Invalid_hex_numb {
            get {
                return ResourceManager.GetString("Err_Address_Invalid_hex_numb", resourceCulture);
            }
        }

        internal static string Err_Address_Invalid_hexa_digit {
            get {
                return ResourceManager.GetString("Err_Address_Invalid_hexa_digit", resourceCulture);
            }
        }

        internal static string Err_Address_Invalid_offset {
            get {
                return ResourceManager.GetString("Err_Address_Invalid_offset", resourceCulture);
            }
        }

        internal static string Err_Address_Mask {
            get {
                return ResourceManager.GetString("Err_Address_Mask", resourceCulture);
            }
        }

        internal static string Err_Address_No_evIoport {
            get {
                return ResourceManager.GetString("Err_Address_No_evIoport", resourceCulture);
            }
        }

        internal static string Err_Address_something_wrong {
            get {
                return ResourceManager.GetString("Err_Address_something_wrong", resourceCulture);
            }
        }

        internal static string Err_Compile_ConnectedDirectly_Inputs {
            get {
                return ResourceManager.GetString("Err_Compile_ConnectedDirectly_Inputs", resourceCulture);
            }
        }

        internal static string Err_Compile_CounterLeftside_empty {
            get {
                return ResourceManager.GetString("Err_Compile_CounterLeftside_empty", resourceCulture);
            }
        }

        internal static string Err_Compile_Invalid_StartPoint {
            get {
                return ResourceManager.GetString("Err_Compile_Invalid_StartPoint", resourceCulture);
            }
        }

        internal static string Err_Compile_JMP_JME {
            get {
                return ResourceManager.GetString("Err_Compile_JMP_JME", resourceCulture);
            }
        }

        internal static string Err_Compile_Jumpback {
            get {
                return ResourceManager.GetString("Err_Compile_Jumpback", resourceCulture);
            }
        }

        internal static string Err_Compile_LeftDir_NoFifthElement {
            get {
                return ResourceManager.GetString("Err_Compile_LeftDir_NoFifthElement", resourceCulture);
            }
        }

        internal static string Err_Compile_LeftDir_NoFourthElement {
            get {
                return ResourceManager.GetString("Err_Compile_LeftDir_NoFourthElement", resourceCulture);
            }
        }

        internal static string Err_Compile_LeftDir_NoSecondElement {
            get {
                return ResourceManager.GetString("Err_Compile_LeftDir_NoSecondElement", resourceCulture);
            }
        }

        internal static string Err_Compile_LeftDir_NoThirdElement {
            get {
                return ResourceManager.GetString("Err_Compile_LeftDir_NoThirdElement", resourceCulture);
            }
        }

        internal static string Err_Compile_LoosedEnds {
            get {
                return ResourceManager.GetString("Err_Compile_LoosedEnds", resourceCulture);
            }
        }

        internal static string Err_Compile_NoRungs {
            get {
                return ResourceManager.GetString("Err_Compile_NoRungs", resourceCulture);
            }
        }

        internal static string Err_Compile_Parentschema_set_twice {
            get {
                return ResourceManager.GetString("Err_Compile_Parentschema_set_twice", resourceCulture);
            }
        }

        internal static string Err_Compile_Rung_Overlap {
            get {
                return ResourceManager.GetString("Err_Compile_Rung_Overlap", resourceCulture);
            }
        }

        internal static string Err_Compile_ShortCircuit {
            get {
                return ResourceManager.GetString("Err_Compile_ShortCircuit", resourceCulture);
            }
        }

        internal static string Err_Compile_StackOverflow {
            get {
                return ResourceManager.GetString("Err_Compile_StackOverflow", resourceCulture);
            }
        }

        internal static string Err_Compile_Stacksum {
            get {
                return ResourceManager.GetString("Err_Compile_Stacksum", resourceCulture);
            }
        }

        internal static string Err_Compile_Startpoint_not_found {
            get {
                return ResourceManager.GetString("Err_Compile_Startpoint_not_found", resourceCulture);
            }
        }

        internal static string Err_Compile_Temp_relay_needed {
            get {
                return ResourceManager.GetString("Err_Compile_Temp_relay_needed", resourceCulture);
            }
        }

        internal static string Err_Compile_Too_many_pin {
            get {
                return ResourceManager.GetString("Err_Compile_Too_many_pin", resourceCulture);
            }
        }

        internal static string Err_Compile_Unhandled {
            get {
                return ResourceManager.GetString("Err_Compile_Unhandled", resourceCulture);
            }
        }

        internal static string Err_Compile_at_rung_in_line {
            get {
                return ResourceManager.GetString("Err_Compile_at_rung_in_line", resourceCulture);
            }
        }

        internal static string Err_Compile_elliminated_graph_large {
            get {
                return ResourceManager.GetString("Err_Compile_elliminated_graph_large", resourceCulture);
            }
        }

        internal static string Err_Compile_invalid_righthand_element {
            get {
                return ResourceManager.GetString("Err_Compile_invalid_righthand_element", resourceCulture);
            }
        }

        internal static string Err_Compile_no_righthand_command {
            get {
                return ResourceManager.GetString("Err_Compile_no_righthand_command", resourceCulture);
            }
        }

        internal static string Err_InvalidType_deserialization {
            get {
                return ResourceManager.GetString("Err_InvalidType_deserialization", resourceCulture);
            }
        }

        internal static string Err_InvalidType_serialization {
            get {
                return ResourceManager.GetString("Err_InvalidType_serialization", resourceCulture);
            }
        }

        internal static string Err_PlcSymb_already {
            get {
                return ResourceManager.GetString("Err_PlcSymb_already", resourceCulture);
            }
        }

        internal static string Err_Timer_In_Parallel {
            get {
                return ResourceManager.GetString("Err_Timer_In_Parallel", resourceCulture);
            }
        }

        internal static string Err_infuture_dontshow {
            get {
                return ResourceManager.GetString("Err_infuture_dontshow", resourceCulture);
            }
        }

        internal static string Err_invalid_NeighbourIndex {
            get {
                return ResourceManager.GetString("Err_invalid_NeighbourIndex", resourceCulture);
            }
        }

        internal static string Err_invalid_ladder_select {
            get {
                return ResourceManager.GetString("Err_invalid_ladder_select", resourceCulture);
            }
        }

        internal static string Err_line {
            get {
                return ResourceManager.GetString("Err_line", resourceCulture);
            }
        }

        internal static string Err_msg_element_put_err {
            get {
                return ResourceManager.GetString("Err_msg_element_put_err", resourceCulture);
            }
        }

        internal static string Err_msg_no_selection {
            get {
                return ResourceManager.GetString("Err_msg_no_selection", resourceCulture);
            }
        }

        internal static string Err_msg_place_not_empty {
            get {
                return ResourceManager.GetString("Err_msg_place_not_empty", resourceCulture);
            }
        }

        internal static string Insert_Column_title {
            get {
                return ResourceManager.GetString("Insert_Column_title", resourceCulture);
            }
        }

        internal static string Insert_Line_title {
            get {
                return ResourceManager.GetString("Insert_Line_title", resourceCulture);
            }
        }

        internal static string LD_1_Name {
            get {
                return ResourceManager.GetString("LD_1_Name", resourceCulture);
            }
        }

        internal static string LD_2_Name {
            get {
                return ResourceManager.GetString("LD_2_Name", resourceCulture);
            }
        }

        internal static string Msg_RestartRequest {
            get {
                return ResourceManager.GetString("Msg_RestartRequest", resourceCulture);
            }
        }

        internal static string RungCommentsOverwritten {
            get {
                return ResourceManager.GetString("RungCommentsOverwritten", resourceCulture);
            }
        }

        internal static string State_ChekingSymbols {
            get {
                return ResourceManager.GetString("State_ChekingSymbols", resourceCulture);
            }
        }

        internal static string State_Compiling {
            get {
                return ResourceManager.GetString("State_Compiling", resourceCulture);
            }
        }

        internal static string State_CopyPLCFile {
            get {
                return ResourceManager.GetString("State_CopyPLCFile", resourceCulture);
            }
        }

        internal static string State_CreateSummary {
            get {
                return ResourceManager.GetString("State_CreateSummary", resourceCulture);
            }
        }

        internal static string State_ExportNCSymbols {
            get {
                return ResourceManager.GetString("State_ExportNCSymbols", resourceCulture);
            }
        }

        internal static string State_ImportNCSymbols {
            get {
                return ResourceManager.GetString("State_ImportNCSymbols", resourceCulture);
            }
        }

        internal static string State_NoError {
            get {
                return ResourceManager.GetString("State_NoError", resourceCulture);
            }
        }

        internal static string State_OK {
            get {
                return ResourceManager.GetString("State_OK", resourceCulture);
            }
        }

        internal static string State_OpenPLCFile {
            get {
                return ResourceManager.GetString("State_OpenPLCFile", resourceCulture);
            }
        }

        internal static string State_ProcessingStep {
            get {
                return ResourceManager.GetString("State_ProcessingStep", resourceCulture);
            }
        }

        internal static string State_Ready {
            get {
                return ResourceManager.GetString("State_Ready", resourceCulture);
            }
        }

        internal static string State_ReadyOpen {
            get {
                return ResourceManager.GetString("State_ReadyOpen", resourceCulture);
            }
        }

        internal static string State_SavePLCFile {
            get {
                return ResourceManager.GetString("State_SavePLCFile", resourceCulture);
            }
        }

        internal static string SymCol1 {
            get {
                return ResourceManager.GetString("SymCol1", resourceCulture);
            }
        }

        internal static string SymCol2 {
            get {
                return ResourceManager.GetString("SymCol2", resourceCulture);
            }
        }

        internal static string SymCol3 {
            get {
                return ResourceManager.GetString("SymCol3", resourceCulture);
            }
        }

        internal static string SymCol4 {
            get {
                return ResourceManager.GetString("SymCol4", resourceCulture);
            }
        }

        internal static string SymCol5 {
            get {
                return ResourceManager.GetString("SymCol5", resourceCulture);
            }
        }

        internal static string SymCol6 {
            get {
                return ResourceManager.GetString("SymCol6", resourceCulture);
            }
        }

        internal static string SymCol7 {
            get {
                return ResourceManager.GetString("SymCol7", resourceCulture);
            }
        }

        internal static string create_symbool {
            get {
                return ResourceManager.GetString("create_symbool", resourceCulture);
            }
        }

        internal static string menuDelImportedText {
            get {
                return ResourceManager.GetString("menuDelImportedText", resourceCulture);
            }
        }

        internal static string menuItemDelNCText {
            get {
                return ResourceManager.GetString("menuItemDelNCText", resourceCulture);
            }
        }

        internal static string miAddSimilarText {
            get {
                return ResourceManager.GetString("miAddSimilarText", resourceCulture);
            }
        }

        internal static string miCopyText {
            get {
                return ResourceManager.GetString("miCopyText", resourceCulture);
            }
        }

        internal static string miCreateLinesAndPasteText {
            get {
                return ResourceManager.GetString("miCreateLinesAndPasteText", resourceCulture);
            }
        }

        internal static string miCutText {
            get {
                return ResourceManager.GetString("miCutText", resourceCulture);
            }
        }

        internal static string miDeleteLinesText {
            get {
                return ResourceManager.GetString("miDeleteLinesText", resourceCulture);
            }
        }

        internal static string miDeleteText {
            get {
                return ResourceManager.GetString("miDeleteText", resourceCulture);
            }
        }

        internal static string miInsertColumnText {
            get {
                return ResourceManager.GetString("miInsertColumnText", resourceCulture);
            }
        }

        internal static string miInsertLineText {
            get {
                return ResourceManager.GetString("miInsertLineText", resourceCulture);
            }
        }

        internal static string miInvertConditionText {
            get {
                return ResourceManager.GetString("miInvertConditionText", resourceCulture);
            }
        }

        internal static string miInvertOutputText {
            get {
                return ResourceManager.GetString("miInvertOutputText", resourceCulture);
            }
        }

        internal static string miLoadNCText {
            get {
                return ResourceManager.GetString("miLoadNCText", resourceCulture);
            }
        }

        internal static string miNewBasedOnThisText {
            get {
                return ResourceManager.GetString("miNewBasedOnThisText", resourceCulture);
            }
        }

        internal static string miPasteText {
            get {
                return ResourceManager.GetString("miPasteText", resourceCulture);
            }
        }

        internal static string miSymAddText {
            get {
                return ResourceManager.GetString("miSymAddText", resourceCulture);
            }
        }

        internal static string miSymCheckText {
            get {
                return ResourceManager.GetString("miSymCheckText", resourceCulture);
            }
        }

        internal static string miSymDeleteText {
            get {
                return ResourceManager.GetString("miSymDeleteText", resourceCulture);
            }
        }

        internal static string miSymEditText {
            get {
                return ResourceManager.GetString("miSymEditText", resourceCulture);
            }
        }

        internal static string miSymFindAllRefText {
            get {
                return ResourceManager.GetString("miSymFindAllRefText", resourceCulture);
            }
        }

        internal static string miSymSortByPhysText {
            get {
                return ResourceManager.GetString("miSymSortByPhysText", resourceCulture);
            }
        }

        internal static string miSymSortBySymText {
            get {
                return ResourceManager.GetString("miSymSortBySymText", resourceCulture);
            }
        }

        internal static string new_symbol {
            get {
                return ResourceManager.GetString("new_symbol", resourceCulture);
            }
        }

        internal static string pick_Transl_Err {
            get {
                return ResourceManager.GetString("pick_Transl_Err", resourceCulture);
            }
        }

        internal static string symdelerr {
            get {
                return ResourceManager.GetString("symdelerr", resourceCulture);
            }
        }
    }
}
