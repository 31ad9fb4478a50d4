// Popups and confirmation called by the pages. A field is given as the expression that the pages
// pass, e.g. 'window.opener.document.forms[0].txtAgenciaOrigem': its last part names the field.
function nomeCampo(campo) {
	return campo.substring(campo.lastIndexOf('.') + 1);
}

function abrirPopUp(pagina, campo, submit, parametros) {
	window.open(pagina + '?campo=' + encodeURIComponent(campo) + '&submit=' + submit + (parametros || ''),
		'IBPopUp', 'width=420,height=480,scrollbars=yes');
}

function PopUpAgenciaIncondicional(campo) {
	abrirPopUp('PesquisarAgencia.aspx', campo, 'false');
}

function PopUpContaIncondicional(agencia, submit, campo) {
	abrirPopUp('PesquisarConta.aspx', campo, submit, '&agencia=' + encodeURIComponent(agencia));
}

// With a CPF typed in an enabled field, no popup: the CPF goes into the field, and the postback
// finds the client. Otherwise the popup searches clients by name.
function PopUpClienteCondicional(cpf, desabilitado, submit, campo) {
	if (cpf != '' && !desabilitado)
		document.forms[0].elements[nomeCampo(campo)].value = cpf;
	else
		abrirPopUp('PesquisarCliente.aspx', campo, submit);
}

function ConfirmarExclusao() {
	if (confirm('Confirma a exclusão do cliente?'))
		document.forms[0].hiddenConfirmaExclusao.value = 'sim';
}

// In a popup: writes the value picked into the opener's field, submits the opener's form where
// asked, and closes the popup.
function Selecionar(valor) {
	var parametros = new URLSearchParams(window.location.search);
	var formulario = window.opener.document.forms[0];
	formulario.elements[nomeCampo(parametros.get('campo'))].value = valor;
	if (parametros.get('submit') == 'true')
		formulario.submit();
	window.close();
}
