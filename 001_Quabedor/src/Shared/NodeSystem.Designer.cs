#pragma warning disable 1591

namespace Shared {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Diagnostics.DebuggerStepThrough()]
    public class NodeSystem : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class PropertiesRow : global::System.Data.DataRow {
            internal PropertiesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int PropertyID {
                get { return default(int); }
                set {  }
            }
            
            public string PropertyName {
                get { return default(string); }
                set {  }
            }
            
            public int PropertyParent {
                get { return default(int); }
                set {  }
            }
            
            public int ControlTypeID {
                get { return default(int); }
                set {  }
            }
            
            public int DataTypeID {
                get { return default(int); }
                set {  }
            }
            
            public int MinValue {
                get { return default(int); }
                set {  }
            }
            
            public int MaxValue {
                get { return default(int); }
                set {  }
            }
            
            public string InitialValue {
                get { return default(string); }
                set {  }
            }
            
            public bool Enabled {
                get { return default(bool); }
                set {  }
            }
            
            public bool Visible {
                get { return default(bool); }
                set {  }
            }
            
            public bool HasCheckBox {
                get { return default(bool); }
                set {  }
            }
            
            public string AlternateArguments {
                get { return default(string); }
                set {  }
            }
            
            public bool Inheritable {
                get { return default(bool); }
                set {  }
            }
            
            public bool NewLine {
                get { return default(bool); }
                set {  }
            }
            
            public bool HasLabel {
                get { return default(bool); }
                set {  }
            }
            
            public string MappingStylePath {
                get { return default(string); }
                set {  }
            }
            
            public string Arguments {
                get { return default(string); }
                set {  }
            }
            
            public string OutputName {
                get { return default(string); }
                set {  }
            }
            
            public string DynamicContent {
                get { return default(string); }
                set {  }
            }
            
            public int RelatedProperty {
                get { return default(int); }
                set {  }
            }
            
            public bool IsDefaultProperty {
                get { return default(bool); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsPropertyNameNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetPropertyNameNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsPropertyParentNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetPropertyParentNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsControlTypeIDNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetControlTypeIDNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsDataTypeIDNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetDataTypeIDNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsMinValueNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetMinValueNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsMaxValueNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetMaxValueNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsInitialValueNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetInitialValueNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsEnabledNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetEnabledNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsVisibleNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetVisibleNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsHasCheckBoxNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetHasCheckBoxNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsAlternateArgumentsNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetAlternateArgumentsNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsInheritableNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetInheritableNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsNewLineNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetNewLineNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsHasLabelNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetHasLabelNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsMappingStylePathNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetMappingStylePathNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsArgumentsNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetArgumentsNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsOutputNameNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetOutputNameNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsDynamicContentNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetDynamicContentNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsRelatedPropertyNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetRelatedPropertyNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsIsDefaultPropertyNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetIsDefaultPropertyNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NodeSystem.PropertyLanguagesRow[] GetPropertyLanguagesRows() {
                return default(NodeSystem.PropertyLanguagesRow[]);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class NodesRow : global::System.Data.DataRow {
            internal NodesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int NodeID {
                get { return default(int); }
                set {  }
            }
            
            public string NodeName {
                get { return default(string); }
                set {  }
            }
            
            public int CategoryID {
                get { return default(int); }
                set {  }
            }
            
            public bool InheritParent {
                get { return default(bool); }
                set {  }
            }
            
            public bool InheritParentData {
                get { return default(bool); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsNodeNameNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetNodeNameNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsCategoryIDNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCategoryIDNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsInheritParentNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetInheritParentNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsInheritParentDataNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetInheritParentDataNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NodeSystem.NodeFamiliesRow[] GetNodeFamiliesRows() {
                return default(NodeSystem.NodeFamiliesRow[]);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NodeSystem.NodeLanguagesRow[] GetNodeLanguagesRows() {
                return default(NodeSystem.NodeLanguagesRow[]);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NodeSystem.NodePropertiesRow[] GetNodePropertiesRows() {
                return default(NodeSystem.NodePropertiesRow[]);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class NodeFamiliesRow : global::System.Data.DataRow {
            internal NodeFamiliesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int ChildNodeID {
                get { return default(int); }
                set {  }
            }
            
            public int ParentNodeID {
                get { return default(int); }
                set {  }
            }
            
            public int Order {
                get { return default(int); }
                set {  }
            }
            
            public int MinNodeCount {
                get { return default(int); }
                set {  }
            }
            
            public int MaxNodeCount {
                get { return default(int); }
                set {  }
            }
            
            public NodeSystem.NodesRow NodesRow {
                get { return default(NodeSystem.NodesRow); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsOrderNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetOrderNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsMinNodeCountNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetMinNodeCountNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsMaxNodeCountNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetMaxNodeCountNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class CategoriesRow : global::System.Data.DataRow {
            internal CategoriesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int CategoryID {
                get { return default(int); }
                set {  }
            }
            
            public string CategoryName {
                get { return default(string); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsCategoryNameNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCategoryNameNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class NodeRelationsRow : global::System.Data.DataRow {
            internal NodeRelationsRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int RelationID {
                get { return default(int); }
                set {  }
            }
            
            public string RelationName {
                get { return default(string); }
                set {  }
            }
            
            public int ConditionID {
                get { return default(int); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsRelationNameNull() {
                return true;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetRelationNameNull() {
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsConditionIDNull() {
                return true;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetConditionIDNull() {
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NodeSystem.RelationDetailsRow[] GetRelationDetailsRows() {
                return default(NodeSystem.RelationDetailsRow[]);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class RelationDetailsRow : global::System.Data.DataRow {
            internal RelationDetailsRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int RelationID {
                get { return default(int); }
                set {  }
            }
            
            public int PropertyID {
                get { return default(int); }
                set {  }
            }
            
            public string Arguments {
                get { return default(string); }
                set {  }
            }
            
            public NodeSystem.NodeRelationsRow NodeRelationsRow {
                get { return default(NodeSystem.NodeRelationsRow); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsArgumentsNull() {
                return true;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetArgumentsNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class ConditionsRow : global::System.Data.DataRow {
            internal ConditionsRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int ConditionID {
                get { return default(int); }
                set {  }
            }
            
            public string ConditionName {
                get { return default(string); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsConditionNameNull() {
                return true;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetConditionNameNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class ControlTypesRow : global::System.Data.DataRow {
            internal ControlTypesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int ControlTypeID {
                get { return default(int); }
                set {  }
            }
            
            public string ControlTypeName {
                get { return default(string); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsControlTypeNameNull() {
                return true;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetControlTypeNameNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class DataTypesRow : global::System.Data.DataRow {
            internal DataTypesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int DataTypeID {
                get { return default(int); }
                set {  }
            }
            
            public string DataTypeName {
                get { return default(string); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsDataTypeNameNull() {
                return true;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetDataTypeNameNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class PossibleValuesRow : global::System.Data.DataRow {
            internal PossibleValuesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int ValueID {
                get { return default(int); }
                set {  }
            }
            
            public int PropertyID {
                get { return default(int); }
                set {  }
            }
            
            public string ValueName {
                get { return default(string); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsPropertyIDNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetPropertyIDNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsValueNameNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetValueNameNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class NodePropertiesRow : global::System.Data.DataRow {
            internal NodePropertiesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int NodeID {
                get { return default(int); }
                set {  }
            }
            
            public int PropertyID {
                get { return default(int); }
                set {  }
            }
            
            public double Order {
                get { return default(double); }
                set {  }
            }
            
            public NodeSystem.NodesRow NodesRow {
                get { return default(NodeSystem.NodesRow); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsOrderNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetOrderNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class PropertyFamiliesRow : global::System.Data.DataRow {
            internal PropertyFamiliesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int ChildPropertyID {
                get { return default(int); }
                set {  }
            }
            
            public int ParentPropertyID {
                get { return default(int); }
                set {  }
            }
            
            public double Order {
                get { return default(double); }
                set {  }
            }
            
            public bool DefaultProperty {
                get { return default(bool); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsChildPropertyIDNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetChildPropertyIDNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsParentPropertyIDNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetParentPropertyIDNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsOrderNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetOrderNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsDefaultPropertyNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetDefaultPropertyNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class LanguagesRow : global::System.Data.DataRow {
            internal LanguagesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int LanguageID {
                get { return default(int); }
                set {  }
            }
            
            public string LanguageName {
                get { return default(string); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsLanguageNameNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetLanguageNameNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NodeSystem.NodeLanguagesRow[] GetNodeLanguagesRows() {
                return default(NodeSystem.NodeLanguagesRow[]);
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NodeSystem.PropertyLanguagesRow[] GetPropertyLanguagesRows() {
                return default(NodeSystem.PropertyLanguagesRow[]);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class NodeLanguagesRow : global::System.Data.DataRow {
            internal NodeLanguagesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int NLID {
                get { return default(int); }
                set {  }
            }
            
            public string Text {
                get { return default(string); }
                set {  }
            }
            
            public string Help {
                get { return default(string); }
                set {  }
            }
            
            public int LanguageID {
                get { return default(int); }
                set {  }
            }
            
            public NodeSystem.LanguagesRow LanguagesRow {
                get { return default(NodeSystem.LanguagesRow); }
                set {  }
            }
            
            public NodeSystem.NodesRow NodesRow {
                get { return default(NodeSystem.NodesRow); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTextNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTextNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsHelpNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetHelpNull() {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class PropertyLanguagesRow : global::System.Data.DataRow {
            internal PropertyLanguagesRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }

            public int PLID {
                get { return default(int); }
                set {  }
            }
            
            public string Text {
                get { return default(string); }
                set {  }
            }
            
            public string Help {
                get { return default(string); }
                set {  }
            }
            
            public int LanguageID {
                get { return default(int); }
                set {  }
            }
            
            public NodeSystem.LanguagesRow LanguagesRow {
                get { return default(NodeSystem.LanguagesRow); }
                set {  }
            }
            
            public NodeSystem.PropertiesRow PropertiesRow {
                get { return default(NodeSystem.PropertiesRow); }
                set {  }
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsTextNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetTextNull() {
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool IsHelpNull() {
                return true;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetHelpNull() {
            }
        }
    }
}

#pragma warning restore 1591
