/*
 * Sets position, size, tab order, captions, length limits and event handlers for the contract
 * entry form's controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using LannoTro.GPFramework;

namespace RCB
{
    public partial class RCBContractEntryForm : RCBBaseForm
    {
        /// <summary>
        /// Every field used here must already hold a control, since each statement dereferences
        /// one.
        /// </summary>
        private void InitializeComponentPart5()
        {
            // 
            // paymentTermsIdLinkLabel
            // 
            this.paymentTermsIdLinkLabel.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.paymentTermsIdLinkLabel_OpenLink);
            // 
            // paymentProcessingGroupBox
            // 
            this.paymentProcessingGroupBox.Controls.Add(this.autoPayment3rdPartyLabel);
            this.paymentProcessingGroupBox.Controls.Add(this.autoPaymentTypeComboBox);
            this.paymentProcessingGroupBox.Controls.Add(this.autoPaymentTypeLabel);
            this.paymentProcessingGroupBox.Controls.Add(this.autoPayment3rdPartyTextBox);
            this.paymentProcessingGroupBox.Location = new System.Drawing.Point(8, 116);
            this.paymentProcessingGroupBox.Name = "paymentProcessingGroupBox";
            this.paymentProcessingGroupBox.Size = new System.Drawing.Size(340, 71);
            this.paymentProcessingGroupBox.TabIndex = 5;
            this.paymentProcessingGroupBox.TabStop = false;
            this.paymentProcessingGroupBox.Text = "Payment Processing";
            // 
            // autoPayment3rdPartyLabel
            // 
            this.autoPayment3rdPartyLabel.AutoSize = true;
            this.autoPayment3rdPartyLabel.Location = new System.Drawing.Point(6, 36);
            this.autoPayment3rdPartyLabel.Name = "autoPayment3rdPartyLabel";
            this.autoPayment3rdPartyLabel.Size = new System.Drawing.Size(90, 13);
            this.autoPayment3rdPartyLabel.TabIndex = 60;
            this.autoPayment3rdPartyLabel.Text = "Auto Payment ID:";
            this.autoPayment3rdPartyLabel.Click += new System.EventHandler(this.autoPayment3rdPartyLabel_Click);
            // 
            // autoPaymentTypeComboBox
            // 
            this.autoPaymentTypeComboBox.Location = new System.Drawing.Point(121, 12);
            this.autoPaymentTypeComboBox.Name = "autoPaymentTypeComboBox";
            this.autoPaymentTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.autoPaymentTypeComboBox.Properties.EditValueChanged += new System.EventHandler(this.autoPaymentTypeComboBox_Properties_EditValueChanged);
            this.autoPaymentTypeComboBox.Size = new System.Drawing.Size(140, 20);
            this.autoPaymentTypeComboBox.TabIndex = 5;
            // 
            // autoPaymentTypeLabel
            // 
            this.autoPaymentTypeLabel.AutoSize = true;
            this.autoPaymentTypeLabel.Location = new System.Drawing.Point(6, 15);
            this.autoPaymentTypeLabel.Name = "autoPaymentTypeLabel";
            this.autoPaymentTypeLabel.Size = new System.Drawing.Size(103, 13);
            this.autoPaymentTypeLabel.TabIndex = 53;
            this.autoPaymentTypeLabel.Text = "Auto Payment Type:";
            // 
            // autoPayment3rdPartyTextBox
            // 
            this.autoPayment3rdPartyTextBox.Location = new System.Drawing.Point(121, 33);
            this.autoPayment3rdPartyTextBox.Name = "autoPayment3rdPartyTextBox";
            this.autoPayment3rdPartyTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.autoPayment3rdPartyTextBox.Properties.MaxLength = 16;
            this.autoPayment3rdPartyTextBox.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.autoPayment3rdPartyTextBox_Properties_ButtonClick);
            this.autoPayment3rdPartyTextBox.Size = new System.Drawing.Size(190, 20);
            this.autoPayment3rdPartyTextBox.TabIndex = 6;
            this.autoPayment3rdPartyTextBox.TabStop = false;
            this.autoPayment3rdPartyTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.autoPayment3rdPartyTextBox_Validating);
            this.autoPayment3rdPartyTextBox.Validated += new System.EventHandler(this.autoPayment3rdPartyTextBox_Validated);
            // 
            // salesTerritoryTextBox
            // 
            this.salesTerritoryTextBox.Location = new System.Drawing.Point(496, 70);
            this.salesTerritoryTextBox.Name = "salesTerritoryTextBox";
            this.salesTerritoryTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.salesTerritoryTextBox.Properties.MaxLength = 15;
            this.salesTerritoryTextBox.Size = new System.Drawing.Size(121, 20);
            this.salesTerritoryTextBox.TabIndex = 12;
            this.salesTerritoryTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.salesTerritoryTextBox_ButtonClick);
            this.salesTerritoryTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.salesTerritoryTextBox_Validated);
            // 
            // salespersonIdTextBox
            // 
            this.salespersonIdTextBox.Location = new System.Drawing.Point(496, 49);
            this.salespersonIdTextBox.Name = "salespersonIdTextBox";
            this.salespersonIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.salespersonIdTextBox.Properties.MaxLength = 15;
            this.salespersonIdTextBox.Size = new System.Drawing.Size(121, 20);
            this.salespersonIdTextBox.TabIndex = 11;
            this.salespersonIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.salespersonIdTextBox_ButtonClick);
            this.salespersonIdTextBox.EditValueChanged += new System.EventHandler(this.salespersonIdTextBox_EditValueChanged);
            this.salespersonIdTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.salespersonIdTextBox_Validated);
            // 
            // shipToAddressCodeTextBox
            // 
            this.shipToAddressCodeTextBox.Location = new System.Drawing.Point(496, 28);
            this.shipToAddressCodeTextBox.Name = "shipToAddressCodeTextBox";
            this.shipToAddressCodeTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.shipToAddressCodeTextBox.Properties.MaxLength = 15;
            this.shipToAddressCodeTextBox.Size = new System.Drawing.Size(121, 20);
            this.shipToAddressCodeTextBox.TabIndex = 10;
            this.shipToAddressCodeTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.shipToAddressCodeTextBox_ButtonClick);
            this.shipToAddressCodeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.shipToAddressCodeTextBox_Validated);
            // 
            // billToAddressCodeTextBox
            // 
            this.billToAddressCodeTextBox.Location = new System.Drawing.Point(496, 7);
            this.billToAddressCodeTextBox.Name = "billToAddressCodeTextBox";
            this.billToAddressCodeTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.billToAddressCodeTextBox.Properties.MaxLength = 15;
            this.billToAddressCodeTextBox.Size = new System.Drawing.Size(121, 20);
            this.billToAddressCodeTextBox.TabIndex = 9;
            this.billToAddressCodeTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.billToAddressCodeTextBox_ButtonClick);
            // 
            // deferralProfileGroupIdTextBox
            // 
            this.deferralProfileGroupIdTextBox.Location = new System.Drawing.Point(143, 48);
            this.deferralProfileGroupIdTextBox.Name = "deferralProfileGroupIdTextBox";
            this.deferralProfileGroupIdTextBox.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.deferralProfileGroupIdTextBox.Properties.Appearance.Options.UseBackColor = true;
            this.deferralProfileGroupIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.deferralProfileGroupIdTextBox.Properties.MaxLength = 20;
            this.deferralProfileGroupIdTextBox.Size = new System.Drawing.Size(140, 20);
            this.deferralProfileGroupIdTextBox.TabIndex = 2;
            this.deferralProfileGroupIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.deferralProfileGroupIdTextBox_ButtonClick);
            // 
            // documentTypeComboBox
            // 
            this.documentTypeComboBox.Location = new System.Drawing.Point(143, 69);
            this.documentTypeComboBox.Name = "documentTypeComboBox";
            this.documentTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.documentTypeComboBox.Properties.EditValueChanged += new System.EventHandler(this.documentTypeComboBox_Properties_EditValueChanged);
            this.documentTypeComboBox.Size = new System.Drawing.Size(140, 20);
            this.documentTypeComboBox.TabIndex = 3;
            // 
            // documentTypeIdTextBox
            // 
            this.documentTypeIdTextBox.Location = new System.Drawing.Point(143, 90);
            this.documentTypeIdTextBox.Name = "documentTypeIdTextBox";
            this.documentTypeIdTextBox.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.documentTypeIdTextBox.Properties.Appearance.Options.UseBackColor = true;
            this.documentTypeIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.documentTypeIdTextBox.Properties.MaxLength = 20;
            this.documentTypeIdTextBox.Size = new System.Drawing.Size(140, 20);
            this.documentTypeIdTextBox.TabIndex = 4;
            this.documentTypeIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.documentTypeIdTextBox_ButtonClick);
            // 
            // paymentTermsIdTextBox
            // 
            this.paymentTermsIdTextBox.Location = new System.Drawing.Point(143, 6);
            this.paymentTermsIdTextBox.Name = "paymentTermsIdTextBox";
            this.paymentTermsIdTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paymentTermsIdTextBox.Properties.MaxLength = 20;
            this.paymentTermsIdTextBox.Size = new System.Drawing.Size(140, 20);
            this.paymentTermsIdTextBox.TabIndex = 0;
            this.paymentTermsIdTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.paymentTermsIdTextBox_ButtonClick);
            // 
            // footerAmountsGroupBox
            // 
            this.footerAmountsGroupBox.Controls.Add(this.miscellaneousLabel);
            this.footerAmountsGroupBox.Controls.Add(this.freightLabel);
            this.footerAmountsGroupBox.Controls.Add(this.tradeDiscountLabel);
            this.footerAmountsGroupBox.Controls.Add(this.tradeDiscountAmountTextBox);
            this.footerAmountsGroupBox.Controls.Add(this.freightAmountTextBox);
            this.footerAmountsGroupBox.Controls.Add(this.miscellaneousAmountTextBox);
            this.footerAmountsGroupBox.Location = new System.Drawing.Point(391, 141);
            this.footerAmountsGroupBox.Name = "footerAmountsGroupBox";
            this.footerAmountsGroupBox.Size = new System.Drawing.Size(249, 78);
            this.footerAmountsGroupBox.TabIndex = 13;
            this.footerAmountsGroupBox.TabStop = false;
            this.footerAmountsGroupBox.Text = "Footer Amounts";
            // 
            // miscellaneousLabel
            // 
            this.miscellaneousLabel.AutoSize = true;
            this.miscellaneousLabel.Location = new System.Drawing.Point(6, 56);
            this.miscellaneousLabel.Name = "miscellaneousLabel";
            this.miscellaneousLabel.Size = new System.Drawing.Size(77, 13);
            this.miscellaneousLabel.TabIndex = 41;
            this.miscellaneousLabel.Text = "Miscellaneous:";
            // 
            // freightLabel
            // 
            this.freightLabel.AutoSize = true;
            this.freightLabel.Location = new System.Drawing.Point(6, 35);
            this.freightLabel.Name = "freightLabel";
            this.freightLabel.Size = new System.Drawing.Size(42, 13);
            this.freightLabel.TabIndex = 40;
            this.freightLabel.Text = "Freight:";
            // 
            // tradeDiscountLabel
            // 
            this.tradeDiscountLabel.AutoSize = true;
            this.tradeDiscountLabel.Location = new System.Drawing.Point(6, 14);
            this.tradeDiscountLabel.Name = "tradeDiscountLabel";
            this.tradeDiscountLabel.Size = new System.Drawing.Size(83, 13);
            this.tradeDiscountLabel.TabIndex = 39;
            this.tradeDiscountLabel.Text = "Trade Discount:";
            // 
            // tradeDiscountAmountTextBox
            // 
            this.tradeDiscountAmountTextBox.Location = new System.Drawing.Point(109, 11);
            this.tradeDiscountAmountTextBox.Name = "tradeDiscountAmountTextBox";
            this.tradeDiscountAmountTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, false)});
            this.tradeDiscountAmountTextBox.Properties.MaxLength = 14;
            this.tradeDiscountAmountTextBox.Properties.ShowCloseButton = true;
            this.tradeDiscountAmountTextBox.Size = new System.Drawing.Size(121, 20);
            this.tradeDiscountAmountTextBox.TabIndex = 13;
            // 
            // freightAmountTextBox
            // 
            this.freightAmountTextBox.Location = new System.Drawing.Point(109, 32);
            this.freightAmountTextBox.Name = "freightAmountTextBox";
            this.freightAmountTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, false)});
            this.freightAmountTextBox.Properties.MaxLength = 14;
            this.freightAmountTextBox.Properties.ShowCloseButton = true;
            this.freightAmountTextBox.Size = new System.Drawing.Size(121, 20);
            this.freightAmountTextBox.TabIndex = 14;
            // 
            // miscellaneousAmountTextBox
            // 
            this.miscellaneousAmountTextBox.Location = new System.Drawing.Point(109, 53);
            this.miscellaneousAmountTextBox.Name = "miscellaneousAmountTextBox";
            this.miscellaneousAmountTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, false)});
            this.miscellaneousAmountTextBox.Properties.MaxLength = 14;
            this.miscellaneousAmountTextBox.Properties.ShowCloseButton = true;
            this.miscellaneousAmountTextBox.Size = new System.Drawing.Size(121, 20);
            this.miscellaneousAmountTextBox.TabIndex = 15;
            // 
            // arGroupBox
            // 
            this.arGroupBox.Controls.Add(this.arAccountLinkLabel);
            this.arGroupBox.Controls.Add(this.arAccountTextBox);
            this.arGroupBox.Controls.Add(this.arAccountDescriptionTextBox);
            this.arGroupBox.Controls.Add(this.arAccountDescriptionLabel);
            this.arGroupBox.Location = new System.Drawing.Point(8, 193);
            this.arGroupBox.Name = "arGroupBox";
            this.arGroupBox.Size = new System.Drawing.Size(340, 65);
            this.arGroupBox.TabIndex = 8;
            this.arGroupBox.TabStop = false;
            this.arGroupBox.Text = "Accounts Receivable";
            // 
            // arAccountLinkLabel
            // 
            this.arAccountLinkLabel.EditValue = "Account:";
            this.arAccountLinkLabel.Location = new System.Drawing.Point(9, 17);
            this.arAccountLinkLabel.Name = "arAccountLinkLabel";
            this.arAccountLinkLabel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.arAccountLinkLabel.Properties.Appearance.Options.UseBackColor = true;
            this.arAccountLinkLabel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.arAccountLinkLabel.Size = new System.Drawing.Size(56, 18);
            this.arAccountLinkLabel.TabIndex = 56;
            this.arAccountLinkLabel.TabStop = false;
            this.arAccountLinkLabel.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.arAccountLinkLabel_OpenLink);
            // 
            // arAccountTextBox
            // 
            this.arAccountTextBox.Location = new System.Drawing.Point(71, 16);
            this.arAccountTextBox.Name = "arAccountTextBox";
            this.arAccountTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.arAccountTextBox.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.arAccountTextBox.Size = new System.Drawing.Size(184, 20);
            this.arAccountTextBox.TabIndex = 7;
            this.arAccountTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.arAccountTextBox_ButtonClick);
            this.arAccountTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.arAccountTextBox_Validating);
            // 
            // arAccountDescriptionTextBox
            // 
            this.arAccountDescriptionTextBox.Location = new System.Drawing.Point(71, 37);
            this.arAccountDescriptionTextBox.Name = "arAccountDescriptionTextBox";
            this.arAccountDescriptionTextBox.Size = new System.Drawing.Size(240, 20);
            this.arAccountDescriptionTextBox.TabIndex = 8;
            this.arAccountDescriptionTextBox.TabStop = false;
            // 
            // arAccountDescriptionLabel
            // 
            this.arAccountDescriptionLabel.AutoSize = true;
            this.arAccountDescriptionLabel.Location = new System.Drawing.Point(6, 40);
            this.arAccountDescriptionLabel.Name = "arAccountDescriptionLabel";
            this.arAccountDescriptionLabel.Size = new System.Drawing.Size(63, 13);
            this.arAccountDescriptionLabel.TabIndex = 24;
            this.arAccountDescriptionLabel.Text = "Description:";
            // 
            // userDefinedTabPage
            // 
            this.userDefinedTabPage.Controls.Add(this.userDefinedTabControl);
            this.userDefinedTabPage.Location = new System.Drawing.Point(4, 22);
            this.userDefinedTabPage.Name = "userDefinedTabPage";
            this.userDefinedTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.userDefinedTabPage.Size = new System.Drawing.Size(946, 384);
            this.userDefinedTabPage.TabIndex = 3;
            this.userDefinedTabPage.Text = "User-Defined";
            this.userDefinedTabPage.UseVisualStyleBackColor = true;
            // 
            // userDefinedTabControl
            // 
            this.userDefinedTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.userDefinedTabControl.Controls.Add(this.contractFieldsTabPage);
            this.userDefinedTabControl.Controls.Add(this.salesFieldsTabPage);
            this.userDefinedTabControl.Location = new System.Drawing.Point(8, 6);
            this.userDefinedTabControl.Name = "userDefinedTabControl";
            this.userDefinedTabControl.SelectedIndex = 0;
            this.userDefinedTabControl.Size = new System.Drawing.Size(782, 236);
            this.userDefinedTabControl.TabIndex = 30;
            // 
            // contractFieldsTabPage
            // 
            this.contractFieldsTabPage.Controls.Add(this.RecurringContractUserDefinedFieldsGroupBox);
            this.contractFieldsTabPage.Location = new System.Drawing.Point(4, 22);
            this.contractFieldsTabPage.Name = "contractFieldsTabPage";
            this.contractFieldsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.contractFieldsTabPage.Size = new System.Drawing.Size(774, 210);
            this.contractFieldsTabPage.TabIndex = 0;
            this.contractFieldsTabPage.Text = "Contract Fields";
            this.contractFieldsTabPage.UseVisualStyleBackColor = true;
            // 
            // RecurringContractUserDefinedFieldsGroupBox
            // 
            this.RecurringContractUserDefinedFieldsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedDate4Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedDate4Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedDate3Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedDate3Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedText1Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedDate2Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedText4Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedDate2Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedNumeric4CalcEdit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedText2Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedNumeric3CalcEdit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedText3Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedNumeric2CalcEdit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedText3Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedNumeric1CalcEdit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedCheck4Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedText2Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedCheck3Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedText4Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedCheck2Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedText1Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedCheck1Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedDate1Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedNumeric1Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedDate1Edit);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedNumeric2Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedNumeric3Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Controls.Add(this.userDefinedNumeric4Label);
            this.RecurringContractUserDefinedFieldsGroupBox.Location = new System.Drawing.Point(6, 6);
            this.RecurringContractUserDefinedFieldsGroupBox.Name = "RecurringContractUserDefinedFieldsGroupBox";
            this.RecurringContractUserDefinedFieldsGroupBox.Size = new System.Drawing.Size(762, 198);
            this.RecurringContractUserDefinedFieldsGroupBox.TabIndex = 29;
            this.RecurringContractUserDefinedFieldsGroupBox.TabStop = false;
            this.RecurringContractUserDefinedFieldsGroupBox.Text = "Contract User-Defined Fields";
            // 
            // userDefinedDate4Edit
            // 
            this.userDefinedDate4Edit.EditValue = null;
            this.userDefinedDate4Edit.Location = new System.Drawing.Point(107, 166);
            this.userDefinedDate4Edit.Name = "userDefinedDate4Edit";
            this.userDefinedDate4Edit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.userDefinedDate4Edit.Size = new System.Drawing.Size(96, 20);
            this.userDefinedDate4Edit.TabIndex = 11;
            // 
            // userDefinedDate4Label
            // 
            this.userDefinedDate4Label.AutoSize = true;
            this.userDefinedDate4Label.Location = new System.Drawing.Point(8, 169);
            this.userDefinedDate4Label.Name = "userDefinedDate4Label";
            this.userDefinedDate4Label.Size = new System.Drawing.Size(64, 13);
            this.userDefinedDate4Label.TabIndex = 29;
            this.userDefinedDate4Label.Text = "Date Field 4";
            // 
            // userDefinedDate3Label
            // 
            this.userDefinedDate3Label.AutoSize = true;
            this.userDefinedDate3Label.Location = new System.Drawing.Point(8, 148);
            this.userDefinedDate3Label.Name = "userDefinedDate3Label";
            this.userDefinedDate3Label.Size = new System.Drawing.Size(64, 13);
            this.userDefinedDate3Label.TabIndex = 28;
            this.userDefinedDate3Label.Text = "Date Field 3";
            // 
            // userDefinedDate3Edit
            // 
            this.userDefinedDate3Edit.EditValue = null;
            this.userDefinedDate3Edit.Location = new System.Drawing.Point(107, 145);
            this.userDefinedDate3Edit.Name = "userDefinedDate3Edit";
            this.userDefinedDate3Edit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.userDefinedDate3Edit.Size = new System.Drawing.Size(96, 20);
            this.userDefinedDate3Edit.TabIndex = 10;
            // 
            // userDefinedText1Label
            // 
            this.userDefinedText1Label.AutoSize = true;
            this.userDefinedText1Label.Location = new System.Drawing.Point(8, 22);
            this.userDefinedText1Label.Name = "userDefinedText1Label";
            this.userDefinedText1Label.Size = new System.Drawing.Size(62, 13);
            this.userDefinedText1Label.TabIndex = 0;
            this.userDefinedText1Label.Text = "Text Field 1";
            // 
            // userDefinedDate2Edit
            // 
            this.userDefinedDate2Edit.EditValue = null;
            this.userDefinedDate2Edit.Location = new System.Drawing.Point(107, 124);
            this.userDefinedDate2Edit.Name = "userDefinedDate2Edit";
            this.userDefinedDate2Edit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.userDefinedDate2Edit.Size = new System.Drawing.Size(96, 20);
            this.userDefinedDate2Edit.TabIndex = 9;
            // 
            // userDefinedText4Edit
            // 
            this.userDefinedText4Edit.Location = new System.Drawing.Point(107, 82);
            this.userDefinedText4Edit.Name = "userDefinedText4Edit";
            this.userDefinedText4Edit.Properties.MaxLength = 20;
            this.userDefinedText4Edit.Size = new System.Drawing.Size(170, 20);
            this.userDefinedText4Edit.TabIndex = 3;
            // 
            // userDefinedDate2Label
            // 
            this.userDefinedDate2Label.AutoSize = true;
            this.userDefinedDate2Label.Location = new System.Drawing.Point(8, 127);
            this.userDefinedDate2Label.Name = "userDefinedDate2Label";
            this.userDefinedDate2Label.Size = new System.Drawing.Size(64, 13);
            this.userDefinedDate2Label.TabIndex = 5;
            this.userDefinedDate2Label.Text = "Date Field 2";
            // 
            // userDefinedNumeric4CalcEdit
            // 
            this.userDefinedNumeric4CalcEdit.Location = new System.Drawing.Point(398, 82);
            this.userDefinedNumeric4CalcEdit.Name = "userDefinedNumeric4CalcEdit";
            this.userDefinedNumeric4CalcEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userDefinedNumeric4CalcEdit.Properties.MaxLength = 20;
            this.userDefinedNumeric4CalcEdit.Size = new System.Drawing.Size(96, 20);
            this.userDefinedNumeric4CalcEdit.TabIndex = 7;
            // 
            // userDefinedText2Label
            // 
            this.userDefinedText2Label.AutoSize = true;
            this.userDefinedText2Label.Location = new System.Drawing.Point(8, 43);
            this.userDefinedText2Label.Name = "userDefinedText2Label";
            this.userDefinedText2Label.Size = new System.Drawing.Size(62, 13);
            this.userDefinedText2Label.TabIndex = 1;
            this.userDefinedText2Label.Text = "Text Field 2";
            // 
            // userDefinedNumeric3CalcEdit
            // 
            this.userDefinedNumeric3CalcEdit.Location = new System.Drawing.Point(398, 61);
            this.userDefinedNumeric3CalcEdit.Name = "userDefinedNumeric3CalcEdit";
            this.userDefinedNumeric3CalcEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userDefinedNumeric3CalcEdit.Properties.MaxLength = 20;
            this.userDefinedNumeric3CalcEdit.Size = new System.Drawing.Size(96, 20);
            this.userDefinedNumeric3CalcEdit.TabIndex = 6;
            // 
            // userDefinedText3Edit
            // 
            this.userDefinedText3Edit.Location = new System.Drawing.Point(107, 61);
            this.userDefinedText3Edit.Name = "userDefinedText3Edit";
            this.userDefinedText3Edit.Properties.MaxLength = 20;
            this.userDefinedText3Edit.Size = new System.Drawing.Size(170, 20);
            this.userDefinedText3Edit.TabIndex = 2;
            // 
            // userDefinedNumeric2CalcEdit
            // 
            this.userDefinedNumeric2CalcEdit.Location = new System.Drawing.Point(398, 40);
            this.userDefinedNumeric2CalcEdit.Name = "userDefinedNumeric2CalcEdit";
            this.userDefinedNumeric2CalcEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userDefinedNumeric2CalcEdit.Properties.MaxLength = 20;
            this.userDefinedNumeric2CalcEdit.Size = new System.Drawing.Size(96, 20);
            this.userDefinedNumeric2CalcEdit.TabIndex = 5;
            // 
            // userDefinedText3Label
            // 
            this.userDefinedText3Label.AutoSize = true;
            this.userDefinedText3Label.Location = new System.Drawing.Point(8, 64);
            this.userDefinedText3Label.Name = "userDefinedText3Label";
            this.userDefinedText3Label.Size = new System.Drawing.Size(62, 13);
            this.userDefinedText3Label.TabIndex = 2;
            this.userDefinedText3Label.Text = "Text Field 3";
            // 
            // userDefinedNumeric1CalcEdit
            // 
            this.userDefinedNumeric1CalcEdit.Location = new System.Drawing.Point(398, 19);
            this.userDefinedNumeric1CalcEdit.Name = "userDefinedNumeric1CalcEdit";
            this.userDefinedNumeric1CalcEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.userDefinedNumeric1CalcEdit.Properties.MaxLength = 20;
            this.userDefinedNumeric1CalcEdit.Size = new System.Drawing.Size(96, 20);
            this.userDefinedNumeric1CalcEdit.TabIndex = 4;
            // 
            // userDefinedCheck4Edit
            // 
            this.userDefinedCheck4Edit.Location = new System.Drawing.Point(301, 167);
            this.userDefinedCheck4Edit.Name = "userDefinedCheck4Edit";
            this.userDefinedCheck4Edit.Properties.Caption = "Check Box Field 4";
            this.userDefinedCheck4Edit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.userDefinedCheck4Edit.Size = new System.Drawing.Size(119, 18);
            this.userDefinedCheck4Edit.TabIndex = 15;
            // 
            // userDefinedText2Edit
            // 
            this.userDefinedText2Edit.Location = new System.Drawing.Point(107, 40);
            this.userDefinedText2Edit.Name = "userDefinedText2Edit";
            this.userDefinedText2Edit.Properties.MaxLength = 20;
            this.userDefinedText2Edit.Size = new System.Drawing.Size(170, 20);
            this.userDefinedText2Edit.TabIndex = 1;
            // 
            // userDefinedCheck3Edit
            // 
            this.userDefinedCheck3Edit.Location = new System.Drawing.Point(301, 146);
            this.userDefinedCheck3Edit.Name = "userDefinedCheck3Edit";
            this.userDefinedCheck3Edit.Properties.Caption = "Check Box Field 3";
            this.userDefinedCheck3Edit.Size = new System.Drawing.Size(119, 18);
            this.userDefinedCheck3Edit.TabIndex = 14;
            // 
            // userDefinedText4Label
            // 
            this.userDefinedText4Label.AutoSize = true;
            this.userDefinedText4Label.Location = new System.Drawing.Point(8, 85);
            this.userDefinedText4Label.Name = "userDefinedText4Label";
            this.userDefinedText4Label.Size = new System.Drawing.Size(62, 13);
            this.userDefinedText4Label.TabIndex = 3;
            this.userDefinedText4Label.Text = "Text Field 4";
            // 
            // userDefinedCheck2Edit
            // 
            this.userDefinedCheck2Edit.Location = new System.Drawing.Point(301, 125);
            this.userDefinedCheck2Edit.Name = "userDefinedCheck2Edit";
            this.userDefinedCheck2Edit.Properties.Caption = "Check Box Field 2";
            this.userDefinedCheck2Edit.Size = new System.Drawing.Size(119, 18);
            this.userDefinedCheck2Edit.TabIndex = 13;
            // 
            // userDefinedText1Edit
            // 
            this.userDefinedText1Edit.Location = new System.Drawing.Point(107, 19);
            this.userDefinedText1Edit.Name = "userDefinedText1Edit";
            this.userDefinedText1Edit.Properties.MaxLength = 20;
            this.userDefinedText1Edit.Size = new System.Drawing.Size(170, 20);
            this.userDefinedText1Edit.TabIndex = 0;
            // 
            // userDefinedCheck1Edit
            // 
            this.userDefinedCheck1Edit.Location = new System.Drawing.Point(301, 104);
            this.userDefinedCheck1Edit.Name = "userDefinedCheck1Edit";
            this.userDefinedCheck1Edit.Properties.Caption = "Check Box Field 1";
            this.userDefinedCheck1Edit.Size = new System.Drawing.Size(119, 18);
            this.userDefinedCheck1Edit.TabIndex = 12;
            // 
            // userDefinedDate1Label
            // 
            this.userDefinedDate1Label.AutoSize = true;
            this.userDefinedDate1Label.Location = new System.Drawing.Point(8, 106);
            this.userDefinedDate1Label.Name = "userDefinedDate1Label";
            this.userDefinedDate1Label.Size = new System.Drawing.Size(64, 13);
            this.userDefinedDate1Label.TabIndex = 4;
            this.userDefinedDate1Label.Text = "Date Field 1";
            // 
            // userDefinedNumeric1Label
            // 
            this.userDefinedNumeric1Label.AutoSize = true;
            this.userDefinedNumeric1Label.Location = new System.Drawing.Point(298, 22);
            this.userDefinedNumeric1Label.Name = "userDefinedNumeric1Label";
            this.userDefinedNumeric1Label.Size = new System.Drawing.Size(80, 13);
            this.userDefinedNumeric1Label.TabIndex = 6;
            this.userDefinedNumeric1Label.Text = "Numeric Field 1";
            // 
            // userDefinedDate1Edit
            // 
            this.userDefinedDate1Edit.EditValue = null;
            this.userDefinedDate1Edit.Location = new System.Drawing.Point(107, 103);
            this.userDefinedDate1Edit.Name = "userDefinedDate1Edit";
            this.userDefinedDate1Edit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.userDefinedDate1Edit.Size = new System.Drawing.Size(96, 20);
            this.userDefinedDate1Edit.TabIndex = 8;
            // 
            // userDefinedNumeric2Label
            // 
            this.userDefinedNumeric2Label.AutoSize = true;
            this.userDefinedNumeric2Label.Location = new System.Drawing.Point(298, 45);
            this.userDefinedNumeric2Label.Name = "userDefinedNumeric2Label";
            this.userDefinedNumeric2Label.Size = new System.Drawing.Size(80, 13);
            this.userDefinedNumeric2Label.TabIndex = 7;
            this.userDefinedNumeric2Label.Text = "Numeric Field 2";
            // 
            // userDefinedNumeric3Label
            // 
            this.userDefinedNumeric3Label.AutoSize = true;
            this.userDefinedNumeric3Label.Location = new System.Drawing.Point(298, 66);
            this.userDefinedNumeric3Label.Name = "userDefinedNumeric3Label";
            this.userDefinedNumeric3Label.Size = new System.Drawing.Size(80, 13);
            this.userDefinedNumeric3Label.TabIndex = 8;
            this.userDefinedNumeric3Label.Text = "Numeric Field 3";
            // 
            // userDefinedNumeric4Label
            // 
            this.userDefinedNumeric4Label.AutoSize = true;
            this.userDefinedNumeric4Label.Location = new System.Drawing.Point(298, 87);
            this.userDefinedNumeric4Label.Name = "userDefinedNumeric4Label";
            this.userDefinedNumeric4Label.Size = new System.Drawing.Size(80, 13);
            this.userDefinedNumeric4Label.TabIndex = 9;
            this.userDefinedNumeric4Label.Text = "Numeric Field 4";
            // 
            // salesFieldsTabPage
            // 
            this.salesFieldsTabPage.Controls.Add(this.sopUserDefinedGroupBox);
            this.salesFieldsTabPage.Location = new System.Drawing.Point(4, 22);
            this.salesFieldsTabPage.Name = "salesFieldsTabPage";
            this.salesFieldsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.salesFieldsTabPage.Size = new System.Drawing.Size(774, 210);
            this.salesFieldsTabPage.TabIndex = 1;
            this.salesFieldsTabPage.Text = "Sales Fields";
            this.salesFieldsTabPage.UseVisualStyleBackColor = true;
            // 
            // sopUserDefinedGroupBox
            // 
            this.sopUserDefinedGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText5ButtonEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText4ButtonEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText3ButtonEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText2ButtonEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText1ButtonEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedDate2DateEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedDate1DateEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedTable3ButtonEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedTable2ButtonEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedTable1ButtonEdit);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText5Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText4Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText3Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText2Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedText1Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedDate2Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedDate1Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedTable3Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedTable2Label);
            this.sopUserDefinedGroupBox.Controls.Add(this.sopUserDefinedTable1Label);
            this.sopUserDefinedGroupBox.Location = new System.Drawing.Point(6, 6);
            this.sopUserDefinedGroupBox.Name = "sopUserDefinedGroupBox";
            this.sopUserDefinedGroupBox.Size = new System.Drawing.Size(762, 198);
            this.sopUserDefinedGroupBox.TabIndex = 28;
            this.sopUserDefinedGroupBox.TabStop = false;
            this.sopUserDefinedGroupBox.Text = "SOP User-Defined Fields";
            // 
            // sopUserDefinedText5ButtonEdit
            // 
            this.sopUserDefinedText5ButtonEdit.Location = new System.Drawing.Point(373, 103);
            this.sopUserDefinedText5ButtonEdit.Name = "sopUserDefinedText5ButtonEdit";
            this.sopUserDefinedText5ButtonEdit.Size = new System.Drawing.Size(145, 20);
            this.sopUserDefinedText5ButtonEdit.TabIndex = 19;
            // 
            // sopUserDefinedText4ButtonEdit
            // 
            this.sopUserDefinedText4ButtonEdit.Location = new System.Drawing.Point(373, 82);
            this.sopUserDefinedText4ButtonEdit.Name = "sopUserDefinedText4ButtonEdit";
            this.sopUserDefinedText4ButtonEdit.Size = new System.Drawing.Size(145, 20);
            this.sopUserDefinedText4ButtonEdit.TabIndex = 18;
            // 
            // sopUserDefinedText3ButtonEdit
            // 
            this.sopUserDefinedText3ButtonEdit.Location = new System.Drawing.Point(373, 61);
            this.sopUserDefinedText3ButtonEdit.Name = "sopUserDefinedText3ButtonEdit";
            this.sopUserDefinedText3ButtonEdit.Size = new System.Drawing.Size(145, 20);
            this.sopUserDefinedText3ButtonEdit.TabIndex = 17;
            // 
            // sopUserDefinedText2ButtonEdit
            // 
            this.sopUserDefinedText2ButtonEdit.Location = new System.Drawing.Point(373, 40);
            this.sopUserDefinedText2ButtonEdit.Name = "sopUserDefinedText2ButtonEdit";
            this.sopUserDefinedText2ButtonEdit.Size = new System.Drawing.Size(145, 20);
            this.sopUserDefinedText2ButtonEdit.TabIndex = 16;
            // 
            // sopUserDefinedText1ButtonEdit
            // 
            this.sopUserDefinedText1ButtonEdit.Location = new System.Drawing.Point(373, 19);
            this.sopUserDefinedText1ButtonEdit.Name = "sopUserDefinedText1ButtonEdit";
            this.sopUserDefinedText1ButtonEdit.Size = new System.Drawing.Size(145, 20);
            this.sopUserDefinedText1ButtonEdit.TabIndex = 15;
            // 
            // sopUserDefinedDate2DateEdit
            // 
            this.sopUserDefinedDate2DateEdit.EditValue = null;
            this.sopUserDefinedDate2DateEdit.Location = new System.Drawing.Point(92, 103);
            this.sopUserDefinedDate2DateEdit.Name = "sopUserDefinedDate2DateEdit";
            this.sopUserDefinedDate2DateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sopUserDefinedDate2DateEdit.Size = new System.Drawing.Size(100, 20);
            this.sopUserDefinedDate2DateEdit.TabIndex = 14;
            // 
            // sopUserDefinedDate1DateEdit
            // 
            this.sopUserDefinedDate1DateEdit.EditValue = null;
            this.sopUserDefinedDate1DateEdit.Location = new System.Drawing.Point(92, 82);
            this.sopUserDefinedDate1DateEdit.Name = "sopUserDefinedDate1DateEdit";
            this.sopUserDefinedDate1DateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sopUserDefinedDate1DateEdit.Size = new System.Drawing.Size(100, 20);
            this.sopUserDefinedDate1DateEdit.TabIndex = 13;
            // 
            // sopUserDefinedTable3ButtonEdit
            // 
            this.sopUserDefinedTable3ButtonEdit.Location = new System.Drawing.Point(92, 61);
            this.sopUserDefinedTable3ButtonEdit.Name = "sopUserDefinedTable3ButtonEdit";
            this.sopUserDefinedTable3ButtonEdit.Size = new System.Drawing.Size(146, 20);
            this.sopUserDefinedTable3ButtonEdit.TabIndex = 12;
            this.sopUserDefinedTable3ButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.sopUserDefinedTable3ButtonEdit_ButtonClick);
            // 
            // sopUserDefinedTable2ButtonEdit
            // 
            this.sopUserDefinedTable2ButtonEdit.Location = new System.Drawing.Point(92, 40);
            this.sopUserDefinedTable2ButtonEdit.Name = "sopUserDefinedTable2ButtonEdit";
            this.sopUserDefinedTable2ButtonEdit.Size = new System.Drawing.Size(146, 20);
            this.sopUserDefinedTable2ButtonEdit.TabIndex = 11;
            this.sopUserDefinedTable2ButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.sopUserDefinedTable2ButtonEdit_ButtonClick);
            // 
            // sopUserDefinedTable1ButtonEdit
            // 
            this.sopUserDefinedTable1ButtonEdit.Location = new System.Drawing.Point(92, 19);
            this.sopUserDefinedTable1ButtonEdit.Name = "sopUserDefinedTable1ButtonEdit";
            this.sopUserDefinedTable1ButtonEdit.Size = new System.Drawing.Size(146, 20);
            this.sopUserDefinedTable1ButtonEdit.TabIndex = 10;
            this.sopUserDefinedTable1ButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.sopUserDefinedTable1ButtonEdit_ButtonClick);
            // 
            // sopUserDefinedText5Label
            // 
            this.sopUserDefinedText5Label.AutoSize = true;
            this.sopUserDefinedText5Label.Location = new System.Drawing.Point(282, 106);
            this.sopUserDefinedText5Label.Name = "sopUserDefinedText5Label";
            this.sopUserDefinedText5Label.Size = new System.Drawing.Size(62, 13);
            this.sopUserDefinedText5Label.TabIndex = 9;
            this.sopUserDefinedText5Label.Text = "Text Field 5";
            // 
            // sopUserDefinedText4Label
            // 
            this.sopUserDefinedText4Label.AutoSize = true;
            this.sopUserDefinedText4Label.Location = new System.Drawing.Point(282, 85);
            this.sopUserDefinedText4Label.Name = "sopUserDefinedText4Label";
            this.sopUserDefinedText4Label.Size = new System.Drawing.Size(62, 13);
            this.sopUserDefinedText4Label.TabIndex = 8;
            this.sopUserDefinedText4Label.Text = "Text Field 4";
            // 
            // sopUserDefinedText3Label
            // 
            this.sopUserDefinedText3Label.AutoSize = true;
            this.sopUserDefinedText3Label.Location = new System.Drawing.Point(282, 64);
            this.sopUserDefinedText3Label.Name = "sopUserDefinedText3Label";
            this.sopUserDefinedText3Label.Size = new System.Drawing.Size(62, 13);
            this.sopUserDefinedText3Label.TabIndex = 7;
            this.sopUserDefinedText3Label.Text = "Text Field 3";
            // 
            // sopUserDefinedText2Label
            // 
            this.sopUserDefinedText2Label.AutoSize = true;
            this.sopUserDefinedText2Label.Location = new System.Drawing.Point(282, 43);
            this.sopUserDefinedText2Label.Name = "sopUserDefinedText2Label";
            this.sopUserDefinedText2Label.Size = new System.Drawing.Size(62, 13);
            this.sopUserDefinedText2Label.TabIndex = 6;
            this.sopUserDefinedText2Label.Text = "Text Field 2";
            // 
            // sopUserDefinedText1Label
            // 
            this.sopUserDefinedText1Label.AutoSize = true;
            this.sopUserDefinedText1Label.Location = new System.Drawing.Point(282, 22);
            this.sopUserDefinedText1Label.Name = "sopUserDefinedText1Label";
            this.sopUserDefinedText1Label.Size = new System.Drawing.Size(62, 13);
            this.sopUserDefinedText1Label.TabIndex = 5;
            this.sopUserDefinedText1Label.Text = "Text Field 1";
            // 
            // sopUserDefinedDate2Label
            // 
            this.sopUserDefinedDate2Label.AutoSize = true;
            this.sopUserDefinedDate2Label.Location = new System.Drawing.Point(8, 106);
            this.sopUserDefinedDate2Label.Name = "sopUserDefinedDate2Label";
            this.sopUserDefinedDate2Label.Size = new System.Drawing.Size(64, 13);
            this.sopUserDefinedDate2Label.TabIndex = 4;
            this.sopUserDefinedDate2Label.Text = "Date Field 2";
            // 
            // sopUserDefinedDate1Label
            // 
            this.sopUserDefinedDate1Label.AutoSize = true;
            this.sopUserDefinedDate1Label.Location = new System.Drawing.Point(8, 85);
            this.sopUserDefinedDate1Label.Name = "sopUserDefinedDate1Label";
            this.sopUserDefinedDate1Label.Size = new System.Drawing.Size(64, 13);
            this.sopUserDefinedDate1Label.TabIndex = 3;
            this.sopUserDefinedDate1Label.Text = "Date Field 1";
            // 
            // sopUserDefinedTable3Label
            // 
            this.sopUserDefinedTable3Label.AutoSize = true;
            this.sopUserDefinedTable3Label.Location = new System.Drawing.Point(8, 64);
            this.sopUserDefinedTable3Label.Name = "sopUserDefinedTable3Label";
            this.sopUserDefinedTable3Label.Size = new System.Drawing.Size(32, 13);
            this.sopUserDefinedTable3Label.TabIndex = 2;
            this.sopUserDefinedTable3Label.Text = "List 3";
            // 
            // sopUserDefinedTable2Label
            // 
            this.sopUserDefinedTable2Label.AutoSize = true;
            this.sopUserDefinedTable2Label.Location = new System.Drawing.Point(8, 43);
            this.sopUserDefinedTable2Label.Name = "sopUserDefinedTable2Label";
            this.sopUserDefinedTable2Label.Size = new System.Drawing.Size(32, 13);
            this.sopUserDefinedTable2Label.TabIndex = 1;
            this.sopUserDefinedTable2Label.Text = "List 2";
            // 
            // sopUserDefinedTable1Label
            // 
            this.sopUserDefinedTable1Label.AutoSize = true;
            this.sopUserDefinedTable1Label.Location = new System.Drawing.Point(8, 22);
            this.sopUserDefinedTable1Label.Name = "sopUserDefinedTable1Label";
            this.sopUserDefinedTable1Label.Size = new System.Drawing.Size(32, 13);
            this.sopUserDefinedTable1Label.TabIndex = 0;
            this.sopUserDefinedTable1Label.Text = "List 1";
            // 
            // contractNumberLabel
            // 
            this.contractNumberLabel.AutoSize = true;
            this.contractNumberLabel.Location = new System.Drawing.Point(7, 9);
            this.contractNumberLabel.Name = "contractNumberLabel";
            this.contractNumberLabel.Size = new System.Drawing.Size(90, 13);
            this.contractNumberLabel.TabIndex = 0;
            this.contractNumberLabel.Text = "Contract Number:";
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // contractNumberTextBox
            // 
            this.contractNumberTextBox.Location = new System.Drawing.Point(99, 6);
            this.contractNumberTextBox.Name = "contractNumberTextBox";
            this.contractNumberTextBox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.contractNumberTextBox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.contractNumberTextBox.Properties.MaxLength = 20;
            this.contractNumberTextBox.Size = new System.Drawing.Size(188, 20);
            this.contractNumberTextBox.TabIndex = 1;
            this.contractNumberTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.contractNumberTextBox_ButtonClick);
            this.contractNumberTextBox.EditValueChanged += new System.EventHandler(this.contractNumberTextBox_EditValueChanged);
            this.contractNumberTextBox.Validated += new System.EventHandler(this.contractNumberTextBox_Validated);
            // 
            // customerIdTextbox
            // 
            this.customerIdTextbox.Location = new System.Drawing.Point(395, 6);
            this.customerIdTextbox.Name = "customerIdTextbox";
            this.customerIdTextbox.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.customerIdTextbox.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.customerIdTextbox.Properties.MaxLength = 15;
            this.customerIdTextbox.Size = new System.Drawing.Size(145, 20);
            this.customerIdTextbox.TabIndex = 2;
            this.customerIdTextbox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.customerIdTextbox_ButtonClick);
            this.customerIdTextbox.Validating += new System.ComponentModel.CancelEventHandler(this.customerIdTextbox_Validating);
            this.customerIdTextbox.Validated += new System.EventHandler(this.customerIdTextbox_Validated);
            // 
            // customerNameTextbox
            // 
            this.customerNameTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.customerNameTextbox.Location = new System.Drawing.Point(395, 28);
            this.customerNameTextbox.Name = "customerNameTextbox";
            this.customerNameTextbox.Size = new System.Drawing.Size(537, 20);
            this.customerNameTextbox.TabIndex = 3;
            this.customerNameTextbox.TabStop = false;
            // 
            // formBodyPanel
            // 
            this.formBodyPanel.AutoScroll = true;
            this.formBodyPanel.Controls.Add(this.CustomerIdLinkLabel);
            this.formBodyPanel.Controls.Add(this.customerNameLabel);
            this.formBodyPanel.Controls.Add(this.contractNumberTextBox);
            this.formBodyPanel.Controls.Add(this.contractNumberLabel);
            this.formBodyPanel.Controls.Add(this.customerIdTextbox);
            this.formBodyPanel.Controls.Add(this.customerNameTextbox);
        }
    }
}
